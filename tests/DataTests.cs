/*
 * Checks the score, saved-game and SQL helper classes against a real SQLite file. Each test writes
 * rows, reads them back and compares them with the values it expects. The Rows helper turns the
 * returned list of row lists into arrays, so rows are compared by value.
 */
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using Boo.Lang;
using Xunit;

public class DataTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own empty database file in
	/// a fresh temporary folder.
	/// </summary>
	private readonly string databaseName = Path.Combine(Directory.CreateTempSubdirectory().FullName, "test.sqdb");

	private PlayerScoreDA RecordScores()
	{
		PlayerScoreDA scores = new PlayerScoreDA { databaseName = databaseName };
		scores.CreateTblPlayerScores();
		// The second call checks that creating a table that already exists does not throw.
		scores.CreateTblPlayerScores();
		scores.InsertPlayerScore("Ann", 42);
		// The apostrophe checks that quotes in a name survive, and the second score for O'Neil
		// gives the per-player query more than one row.
		scores.InsertPlayerScore("O'Neil", 7);
		scores.InsertPlayerScore("Bob", 99);
		scores.InsertPlayerScore("O'Neil", 50);
		return scores;
	}

	private static object[][] Rows(ArrayList list)
	{
		// Each row is an ArrayList, which Assert.Equal would compare by reference, so each is
		// copied into an object array.
		return list.ToArray().Select(row => ((ArrayList) row).ToArray()).ToArray();
	}

	[Fact]
	public void RecordedScoresAreListedHighestFirst()
	{
		object[][] rows = Rows(RecordScores().ReadAllScores());

		// SQLite hands integers back as long, hence 99L; the expected order is highest score
		// first.
		Assert.Equal(new[] { new object[] { "Bob", 99L }, new object[] { "O'Neil", 50L }, new object[] { "Ann", 42L }, new object[] { "O'Neil", 7L } }, rows);
	}

	[Fact]
	public void OnePlayersScoresAreListedHighestFirst()
	{
		object[][] rows = Rows(RecordScores().ReadAllPlayerScores("O'Neil"));

		Assert.Equal(new[] { new object[] { "O'Neil", 50L }, new object[] { "O'Neil", 7L } }, rows);
	}

	[Fact]
	public void SavedGameIsLoadedAndReplacedOnEachSave()
	{
		SaveStateDA state = new SaveStateDA { databaseName = databaseName };
		state.CreateTblState();
		state.CreateTblState();
		// Reading before any save gives an empty Hash.
		Assert.Empty(state.ReadState());

		// A decimal comma must not reach the SQL.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		state.InsertState(1, 2.5, 3, 10, 3, 1.25, 500, "Ann", 60);
		// This second save should replace the first; playerPosY goes in as -1 and comes back as
		// long -1L, while 4.5 stays a double.
		state.InsertState(2, 4.5, -1, 12, 2, 0.5, 800, "O'Neil", 95);
		Hash loaded = state.ReadState();

		Assert.Equal(9, loaded.Count);
		Assert.Equal(new object[] { 2L, 4.5, -1L, 12L, 2L, 0.5, 800L, "O'Neil", 95L },
			new[] { "level", "playerPosX", "playerPosY", "coins", "lifes", "velocity", "accScore", "name", "time" }.Select(key => loaded[key]));
		dbAccess db = new dbAccess();
		db.OpenDB(databaseName);
		// Exactly one row left in player_state shows that the save replaced the first row and did
		// not add a second one.
		Assert.Single(db.ReadFullTable("player_state"));
		db.CloseDB();
	}

	[Fact]
	public void SqlHelperRunsTheSqlItBuilds()
	{
		dbAccess db = new dbAccess();
		db.OpenDB(databaseName);
		db.CreateTable("t", new UnityScript.Lang.Array(new object[] { "player_name", "score" }), new UnityScript.Lang.Array(new object[] { "text", "numeric" }));
		// Text values carry their own single quotes, and they read back as Ann without them.
		db.InsertInto("t", new UnityScript.Lang.Array(new object[] { "'Ann'", 42 }));
		db.InsertIntoSingle("t", "player_name", "'Bob'");
		// The columns are listed in a different order from the table, to check that values match
		// their names.
		db.InsertIntoSpecific("t", new UnityScript.Lang.Array(new object[] { "score", "player_name" }), new UnityScript.Lang.Array(new object[] { 5, "'Cy'" }));

		Assert.Equal(new object[] { "Ann" }, db.SingleSelectWhere("t", "player_name", "score", ">", "10").ToArray());
		// Bob's insert left out score, so that column reads as DBNull.
		Assert.Equal(new[] { new object[] { "Ann", 42L }, new object[] { "Bob", System.DBNull.Value }, new object[] { "Cy", 5L } }, Rows(db.ReadFullTable("t")));
		db.DeleteTableContents("t");
		Assert.Empty(db.ReadFullTable("t"));
		db.CloseDB();
		// The second close checks that closing an already closed database does not throw.
		db.CloseDB();
	}
}
