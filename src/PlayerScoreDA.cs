/*
 * Stores and reads player scores in the player_score table of an SQLite file, through one dbAccess
 * instance that the methods share. Each method opens the database, runs its SQL and closes it
 * again, so the methods are meant to be called one at a time. The table must be created once
 * before any insert or read. Each row read back comes out as a list of its column values.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
using Mono.Data.SqliteClient;
using System.Data;

[Serializable]
public class PlayerScoreDA
{
	
	public virtual void  CreateTblPlayerScores()
	{
		UnityScript.Lang.Array cols = new UnityScript.Lang.Array(new object[]{"player_name", "score"});
		UnityScript.Lang.Array types = new UnityScript.Lang.Array(new object[]{"text", "numeric"});

		
		// If the table already exists, CREATE TABLE throws, and the empty catch lets that pass;
		// CloseDB then runs either way.
		try {
			db.OpenDB(databaseName);
			db.CreateTable(tableName, cols, types);
		}
		catch (Exception) {
		}
		db.CloseDB();
	}
	
	public virtual void  InsertPlayerScore(object playerName, object score)
	{
		UnityScript.Lang.Array cols = new UnityScript.Lang.Array(new object[]{"player_name", "score"});
		// Single quotes in the name are doubled and the name is wrapped in quotes, so O'Neil
		// becomes 'O''Neil'. The score goes in unquoted.
		UnityScript.Lang.Array content = new UnityScript.Lang.Array(new object[]{"'" + Convert.ToString(playerName).Replace("'", "''") + "'", score});
		db.OpenDB(databaseName);
		try {
			db.InsertIntoSpecific(tableName, cols, content);
		}
		finally {
			db.CloseDB();
		}
	}
	
	public virtual System.Collections.ArrayList  ReadAllScores()
	{
		db.OpenDB(databaseName);
		System.Collections.ArrayList list = new System.Collections.ArrayList();
		try {
			// The rows must be read here, because CloseDB in the finally block closes this reader.
			// An empty table gives an empty list.
			IDataReader reader = db.BasicQuery("SELECT * FROM " + tableName + " ORDER BY score DESC", true);
			while (reader.Read())
			{
				System.Collections.ArrayList values = new System.Collections.ArrayList();
				for (int i = 0; i < reader.FieldCount; i++)
				{
					values.Add(reader.GetValue(i));
				}
				list.Add(values);
			}
		}
		finally {
			db.CloseDB();
		}
		
		return list;
	}
	
	public virtual System.Collections.ArrayList  ReadAllPlayerScores(object pName)
	{
		db.OpenDB(databaseName);
		System.Collections.ArrayList list = new System.Collections.ArrayList();
		try {
			// The name is quoted the same way as in InsertPlayerScore, so it matches names stored
			// with apostrophes.
			IDataReader reader = db.BasicQuery("SELECT * FROM " + tableName + " WHERE player_name ='" + Convert.ToString(pName).Replace("'", "''") + "' ORDER BY score DESC", true);
			while (reader.Read())
			{
				System.Collections.ArrayList values = new System.Collections.ArrayList();
				for (int i = 0; i < reader.FieldCount; i++)
				{
					values.Add(reader.GetValue(i));
				}
				list.Add(values);
			}
		}
		finally {
			db.CloseDB();
		}
		
		return list;
	}
	
	public string databaseName;
	
	public string tableName;
	
	/// <summary>
	/// This one instance holds a single connection and reader at a time, so its calls must not
	/// overlap.
	/// </summary>
	public dbAccess db;
	
	public PlayerScoreDA()
	{
		databaseName = "PlayerScoresDB.sqdb";
		tableName = "player_score";
		db = new dbAccess();
	}
}
