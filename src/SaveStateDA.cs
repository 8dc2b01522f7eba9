using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
using Mono.Data.SqliteClient;
using System.Data;

/// <summary>
/// Keeps a single saved game in player_state, in the same database file as the scores.
/// </summary>
[Serializable]
public class SaveStateDA
{
	
	public virtual void  CreateTblState()
	{
		UnityScript.Lang.Array cols = new UnityScript.Lang.Array(new object[]{"id", "level", "playerPosX", "playerPosY", "coins", "lifes", "velocity", "accScore", "name", "time"});
		UnityScript.Lang.Array types = new UnityScript.Lang.Array(new object[]{"numeric", "numeric", "numeric", "numeric", "numeric", "numeric", "numeric", "numeric", "text", "numeric"});
		
		// A failure such as the table already existing is ignored.
		try {
			db.OpenDB(databaseName);
			db.CreateTable(tableName, cols, types);
		}
		catch (Exception) {
		}
		db.CloseDB();
	}
	
	public virtual void  InsertState(object level, object playerPosX, object playerPosY, object coins, object lifes, object velocity, object accScore, object name, object time)
	{
		UnityScript.Lang.Array cols = new UnityScript.Lang.Array(new object[]{"id", "level", "playerPosX", "playerPosY", "coins", "lifes", "velocity", "accScore", "name", "time"});
		// The name is quoted as in PlayerScoreDA, while the other values enter the SQL as their
		// invariant string forms. The id is always 1.
		UnityScript.Lang.Array content = new UnityScript.Lang.Array(new object[]{1, level, playerPosX, playerPosY, coins, lifes, velocity, accScore, "'" + Convert.ToString(name).Replace("'", "''") + "'", time});
		db.OpenDB(databaseName);
		try {
			// Deleting first keeps the table at no more than one row. CloseDB keeps only the
			// latest reader, so the delete's is released before the insert.
			db.DeleteTableContents(tableName);
			db.CloseDB();
			db.OpenDB(databaseName);
			db.InsertIntoSpecific(tableName, cols, content);
		}
		finally {
			db.CloseDB();
		}
	}
	
	public virtual Hash  ReadState()
	{
		db.OpenDB(databaseName);
		Hash state = new Hash();
		try {
			IDataReader reader = db.BasicQuery("SELECT * FROM " + tableName + " WHERE id = 1", true);
			// With no saved row the returned Hash has no keys.
			while (reader.Read())
			{
				state["level"] = reader["level"];
				state["playerPosX"] = reader["playerPosX"];
				state["playerPosY"] = reader["playerPosY"];
				state["coins"] = reader["coins"];
				state["lifes"] = reader["lifes"];
				state["velocity"] = reader["velocity"];
				state["accScore"] = reader["accScore"];
				state["name"] = reader["name"];
				state["time"] = reader["time"];
			}
		}
		finally {
			db.CloseDB();
		}
		return state;
	}
	
	public string databaseName;
	
	public string tableName;
	
	public dbAccess db;
	
	public SaveStateDA()
	{
		databaseName = "PlayerScoresDB.sqdb";
		tableName = "player_state";
		db = new dbAccess();
	}
}
