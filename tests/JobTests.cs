using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using IEEE1888サーバデータ取得.IEEE1888;
using Xunit;

// Runs the built program as a user does, in a fresh folder, against the storage stand-in reached through http_proxy.
public class JobTests
{
	const string Temp01 = "http://gutp.jp/Arduino/Meldara-labo/Test/AM2302Temp01", RH01 = "http://gutp.jp/Arduino/Meldara-labo/Test/AM2302RH01";
	const string Temp02 = "http://gutp.jp/Arduino/Meldara-labo/Test/AM2302Temp02", RH02 = "http://gutp.jp/Arduino/Meldara-labo/Test/AM2302RH02";
	static readonly DateTime Older = new DateTime( 2026, 12, 14, 9, 0, 0, DateTimeKind.Local ), Newer = Older.AddHours( 1 );

	/// <summary>
	/// Without registering the code-pages provider, Encoding.GetEncoding("shift_jis") throws on
	/// .NET, so Log could not read the files.
	/// </summary>
	static JobTests() { Encoding.RegisterProvider( CodePagesEncodingProvider.Instance ); }

	static point Point( string id, params (DateTime time, string v)[] readings ) =>
		new point { id = id, value = readings.Select( r => new value { time = r.time, Value = r.v } ).ToArray() };

	static Process Start( string dll, string dir, string proxy )
	{
		var info = new ProcessStartInfo( "dotnet", Path.Combine( AppContext.BaseDirectory, dll ) ) { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
		if ( proxy != null ) info.Environment["http_proxy"] = proxy;
		return Process.Start( info );
	}

	// Stores the body in the stand-in, runs the program until done(folder, console) holds, presses Enter.
	static (string dir, string console) Run( body stored, Func<string, string, bool> done )
	{
		string dir = Directory.CreateTempSubdirectory().FullName;
		Process storage = Start( "FIAPStorage.dll", dir, null ), program = null;
		try
		{
			string url = null;
			while ( url == null ) url = storage.StandardOutput.ReadLine().Split( "Now listening on: " ).Skip( 1 ).FirstOrDefault();
			if ( stored != null )
				new FIAPServiceSoapClient( "FIAPServiceSoap", url + "/axis2/services/FIAPStorage" )
					.data( new dataRequest { transport = new transport { body = stored } } );
			program = Start( "IEEE1888ServerData.dll", dir, url );
			var console = new StringBuilder();
			program.OutputDataReceived += ( s, e ) => { lock ( console ) console.AppendLine( e.Data ); };
			program.BeginOutputReadLine();
			// Waits at most 300 × 100 ms, about 30 s, and then presses Enter anyway, so a state
			// that never comes shows up as failed assertions instead of a hang.
			for ( int i = 0 ; i < 300 && !done( dir, console.ToString() ) ; i++ ) Thread.Sleep( 100 );
			program.StandardInput.WriteLine();
			Assert.True( program.WaitForExit( 10000 ) );
			Assert.Equal( 0, program.ExitCode );
			return (dir, console.ToString());
		}
		finally { storage.Kill(); program?.Kill(); }
	}

	static string[] Log( string dir ) =>
		Directory.GetFiles( Path.Combine( dir, "data_log" ) ).SelectMany( f => File.ReadAllLines( f, Encoding.GetEncoding( "shift_jis" ) ) ).ToArray();

	[Fact]
	public void PollsLogsOverwritesAndStopsOnEnter()
	{
		var stored = new body { point = new[] {
			Point( Temp01, (Newer, "21.5"), (Older, "10.0") ), Point( RH01, (Older, "90.0"), (Newer, "45.2") ),
			Point( Temp02, (Newer, "19.8"), (Older, "11.0") ), Point( RH02, (Older, "91.0"), (Newer, "51.0") ) } };
		// Five lines are the ElementNum header plus two polls of two rows each.
		var (dir, _) = Run( stored, ( d, c ) => Directory.Exists( Path.Combine( d, "data_log" ) ) && Log( d ).Length >= 5 );

		// Newer is turned into text with the current culture, so these rows match only if the
		// program writes times the same way. Temp01 holds 21.5 at Newer and 10.0 at Older, so 21.5
		// shows that the newest reading was used.
		string[] rows = { "AM2302_01," + Newer + ",21.5,45.2", "AM2302_02," + Newer + ",19.8,51.0" };
		string[] log = Log( dir );
		Assert.Equal( "IEEE1888ServerData ElementNum 2", log[0] );
		// The log keeps every poll, while server_data.txt holds one poll's rows, so the latter is
		// overwritten rather than appended.
		Assert.Equal( rows.Concat( rows ), log.Skip( 1 ).Take( 4 ) );
		Assert.Equal( rows, File.ReadAllLines( Path.Combine( dir, "server_data", "server_data.txt" ) ) );
	}

	[Fact]
	public void PairWithoutReadingIsSkipped()
	{
		var stored = new body { point = new[] {
			Point( Temp01, (Newer, "21.5") ), Point( RH01, (Newer, "45.2") ), Point( Temp02, (Newer, "19.8") ), Point( RH02 ) } };
		var (dir, _) = Run( stored, ( d, c ) => Directory.Exists( Path.Combine( d, "data_log" ) ) && Log( d ).Length >= 3 );

		string row = "AM2302_01," + Newer + ",21.5,45.2";
		Assert.Equal( new[] { row, row }, Log( dir ).Skip( 1 ).Take( 2 ) );
		Assert.Equal( new[] { row }, File.ReadAllLines( Path.Combine( dir, "server_data", "server_data.txt" ) ) );
	}

	[Fact]
	public void ErrorAnswerIsPrintedAndNothingWritten()
	{
		var (dir, console) = Run( null, ( d, c ) => c.Contains( "ERROR:" ) );

		Assert.Contains( "ERROR: (type=\"POINT_NOT_FOUND\")", console );
		// Only the header line is logged, and no data row follows the error.
		Assert.Equal( new[] { "IEEE1888ServerData ElementNum 2" }, Log( dir ) );
		Assert.False( Directory.Exists( Path.Combine( dir, "server_data" ) ) );
	}

	[Fact]
	public void PointSetIdIsNamed()
	{
		var stored = new body { pointSet = new[] { new pointSet { id = Temp01 } },
			point = new[] { Point( RH01, (Newer, "45.2") ), Point( Temp02, (Newer, "19.8") ), Point( RH02, (Newer, "51.0") ) } };
		var (_, console) = Run( stored, ( d, c ) => c.Contains( "PointSet" ) );

		Assert.Contains( "The specifed id = \"" + Temp01 + "\" is known as a PointSet ID.", console );
	}
}
