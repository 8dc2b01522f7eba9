/*
 * Wraps one SQLite connection and builds each SQL statement by joining strings. Every command
 * method stores its command and reader in the fields and replaces the ones stored before. Only
 * CloseDB releases the reader, the command and the connection. So the calls must go in order:
 * OpenDB, then one or more commands, then CloseDB. A reader from BasicQuery must be used up before
 * CloseDB closes it.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
using Mono.Data.SqliteClient;
using System.Data;
using System.Globalization;

[Serializable]
public class dbAccess
{
	private string connection;
	private IDbConnection dbcon;
	private IDbCommand dbcmd;
	private IDataReader reader;
	
	public virtual void  OpenDB(string path)
	{
		connection = "URI=file:" + path;
		// Each call replaces dbcon without closing the connection stored before it, so OpenDB
		// should only come after CloseDB.
		dbcon = new SqliteConnection(connection);
		dbcon.Open();
	}
	
	/// <summary>
	/// The reader stays open and stored even when returnReader is false, so CloseDB must follow.
	/// </summary>
	public virtual IDataReader  BasicQuery(string query, bool returnReader)
	{
		dbcmd = dbcon.CreateCommand();
		dbcmd.CommandText = query;
		reader = dbcmd.ExecuteReader();
		return returnReader ? reader : null;
	}
	
	public virtual System.Collections.ArrayList  ReadFullTable(string tableName)
	{
		string sqlQuery = null;
		
		sqlQuery = "SELECT * FROM " + tableName;
		
		dbcmd = dbcon.CreateCommand();
		dbcmd.CommandText = sqlQuery;
		// The reader stays stored in the field and stays open until CloseDB. Each row becomes a
		// list of its values in column order.
		reader = dbcmd.ExecuteReader();
		
		System.Collections.ArrayList list = new System.Collections.ArrayList();
		while (reader.Read())
		{
			System.Collections.ArrayList values = new System.Collections.ArrayList();
			
			for (int i = 0; i < reader.FieldCount; i++)
			{
				values.Add(reader.GetValue(i));
			}
			list.Add(values);
		}
		
		return list;
	}
	
	public virtual void  DeleteTableContents(string tableName)
	{
		string sqlQuery = null;
		sqlQuery = "DELETE FROM " + tableName;
		
		dbcmd = dbcon.CreateCommand();
		dbcmd.CommandText = sqlQuery;
		// The DELETE runs through ExecuteReader, and its reader is stored so that CloseDB can
		// close it.
		reader = dbcmd.ExecuteReader();
	}
	
	public virtual void  CreateTable(string name, UnityScript.Lang.Array col, UnityScript.Lang.Array colType)
	{
		string sqlQuery = null;
		// col and colType are paired by index, and the loop counts up to col.length. For example,
		// (player_name, score) with (text, numeric) gives CREATE TABLE player_score(player_name
		// text, score numeric).
		sqlQuery = (string) ("CREATE TABLE " + name + "(" + col[0] + " " + colType[0]);
		//creates a query like: CREATE TABLE players (player_name text)
		for (int i = 1; i < col.length; i++)
		{
			sqlQuery = (string) (sqlQuery + (", " + col[i]) + " " + colType[i]);
		}
		sqlQuery += ")";
		
		dbcmd = dbcon.CreateCommand();
		dbcmd.CommandText = sqlQuery;
		reader = dbcmd.ExecuteReader();
	}
	
	public virtual void  InsertIntoSingle(string tableName, string colName, string value)
	{
		string sqlQuery = null;
		// The value goes into the SQL exactly as given, so text must already carry its own quotes.
		sqlQuery = "INSERT INTO " + tableName + "(" + colName + ") VALUES (" + value + ")";
		
		dbcmd = dbcon.CreateCommand();
		dbcmd.CommandText = sqlQuery;
		reader = dbcmd.ExecuteReader();
	}
	
	/// <summary>
	/// Values go into the SQL as their invariant string forms (10.5, never 10,5), so text must
	/// already be quoted and their count must match col. Example: INSERT INTO
	/// player_score(player_name, score) VALUES ('Ann', 42).
	/// </summary>
	public virtual void  InsertIntoSpecific(string tableName, UnityScript.Lang.Array col, UnityScript.Lang.Array values)
	{
		string sqlQuery = null;
		
		sqlQuery = (string) ("INSERT INTO " + tableName + "(");
		
		sqlQuery = (string) (sqlQuery + col[0]);
		for (int i = 1; i < col.length; i++)
		{
			
			sqlQuery = (string) (sqlQuery + ", " + col[i]);
		}
		//now the different column values and values via the insert statement
		sqlQuery = (string) (sqlQuery + ") VALUES (" + Convert.ToString(values[0], CultureInfo.InvariantCulture));
		for (int i = 1; i < values.length; i++)
		{
			sqlQuery = (string) (sqlQuery + ", " + Convert.ToString(values[i], CultureInfo.InvariantCulture));
		}
		sqlQuery += ")";
		
		dbcmd = dbcon.CreateCommand();
		dbcmd.CommandText = sqlQuery;
		reader = dbcmd.ExecuteReader();
	}
	
	public virtual void  InsertInto(string tableName, UnityScript.Lang.Array values)
	{
		string sqlQuery = null;
		
		// There is no column list here, so values must fill every column in table order.
		sqlQuery = (string) ("INSERT INTO " + tableName + " VALUES (" + Convert.ToString(values[0], CultureInfo.InvariantCulture));
		for (int i = 1; i < values.length; i++)
		{
			
			sqlQuery = (string) (sqlQuery + ", " + Convert.ToString(values[i], CultureInfo.InvariantCulture));
		}
		sqlQuery += ")";
		dbcmd = dbcon.CreateCommand();
		dbcmd.CommandText = sqlQuery;
		reader = dbcmd.ExecuteReader();
	}
	
	public virtual UnityScript.Lang.Array  SingleSelectWhere(string tableName, string itemToSelect, string wCol, string wPar, string wValue)
	{
		string sqlQuery = null;
		// The three WHERE parts are joined without spaces. For example, score, > and 10 give WHERE
		// score>10.
		sqlQuery = "SELECT " + itemToSelect + " FROM " + tableName + " WHERE " + wCol + wPar + wValue;
		
		dbcmd = dbcon.CreateCommand();
		dbcmd.CommandText = sqlQuery;
		reader = dbcmd.ExecuteReader();
		UnityScript.Lang.Array list = new UnityScript.Lang.Array();
		while (reader.Read())
			list.Push(reader.GetString(0));
		return list;
	}
	
	public virtual void  CloseDB()
	{
		// Each step is checked for null and then cleared, so a second call, or a call before
		// OpenDB, does nothing.
		if (reader != null)
		{
			reader.Close();
			reader = null;
		}
		if (dbcmd != null)
		{
			dbcmd.Dispose();
			dbcmd = null;
		}
		if (dbcon != null)
		{
			dbcon.Close();
			dbcon = null;
		}
	}
}
