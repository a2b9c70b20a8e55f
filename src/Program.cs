/*
 * Polls an IEEE 1888 (FIAP) storage server on a timer for the latest-time value of four points and
 * records them. Main registers Shift_JIS support, creates a log file under data_log with a
 * one-line header, runs one poll directly, then starts the repeating timer and blocks until Enter.
 * Each poll builds a storage query with one key per point and sends it through the SOAP client. It
 * then either prints the server's error or writes each pair of points to the console, appends it
 * to the log and rewrites server_data.txt. Constants.AbsLogPath is set only in Main and read by
 * every poll, so Main must set it before the first MyClock call.
 */
using System;
using System.Timers;
using IEEE1888サーバデータ取得.IEEE1888;


namespace IEEE1888サーバデータ取得
{
	class Program
	{
		static void Main( string[] args )
		{

			#region ソフト起動時の初期化処理

			// shift_jis を使えるようにする
			System.Text.Encoding.RegisterProvider( System.Text.CodePagesEncodingProvider.Instance );

			Timer t = new Timer();
			// Elapsed runs on a thread-pool thread; the lock makes a tick that comes during a slow
			// server reply wait, so only one tick at a time opens the files.
			t.Elapsed += new ElapsedEventHandler( ( s, e ) => { lock ( t ) MyClock( s, e ); } );
			t.Interval = Constants.constServerReadInterval;
			// With AutoReset true the timer keeps firing every constServerReadInterval ms (3000)
			// until the process exits.
			t.AutoReset = true;

			string dir = System.IO.Directory.GetCurrentDirectory();
			string timestamp = DateTime.Now.ToString( "yyyyMMddHHmmss" );
			// The start time to the second names the log, so each run gets its own file; two runs
			// started in the same second share one, since it is opened in append mode.
			Constants.AbsLogPath = dir + "/data_log/" + timestamp + ".txt";


			#region ログファイルの生成

			System.IO.StreamWriter sw = null;
			System.IO.Directory.CreateDirectory( dir + "/data_log" );
			sw = new System.IO.StreamWriter( Constants.AbsLogPath, true, System.Text.Encoding.GetEncoding( "shift_jis" ) );
			sw.Write( "IEEE1888ServerData");
			sw.Write( " " );
			sw.Write( "ElementNum" );
			sw.Write( " " );
			// ElementName has two entries, so the header line reads "IEEE1888ServerData ElementNum
			// 2".
			sw.Write( Constants.ElementName.Length );
			sw.Write( "\r\n" );
			sw.Close();



			#endregion
			#endregion

			System.Threading.Thread.Sleep( 500 );

			// The first poll runs at once on the main thread instead of waiting one full interval
			// for the first tick.
			MyClock( null, null );

			t.Start();


			// エンターキーが押されるまで待つ
			Console.ReadLine();
		}



		/// <summary>
		/// タイマーによって一定時間ごとに起動される処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void MyClock(object sender, EventArgs e)
		{
			Console.WriteLine(DateTime.Now);

#region サーバからの参照要求

            // クエリーオブジェクト作成
            //	id：オブジェクト識別情報（クライエントが自分で生成する）
            //	type：取得タイプ（storageのみ対応）
            //	key：取得対象のデータ属性情報
            //	select：時系列データ取得時のフィルタタイプ
            query q = new query();
			// A fresh GUID per poll gives every query a distinct id.
			q.id = Guid.NewGuid().ToString();
			q.type = queryType.storage;
           

			// The length comes from constPointID_Num, but indexes 0 to 3 below are filled by hand,
			// so changing the point count means editing both.
			q.key = new key[Constants.constPointID_Num];

			q.key[0] = new key();
			q.key[0].attrName = attrNameType.time;
			q.key[0].select = selectType.maximum;
			// XmlSerializer writes the select attribute only when selectSpecified is true; without
			// it the key goes out with no select filter.
			q.key[0].selectSpecified = true;
			q.key[0].id = Constants.constPointID_01;

			q.key[1] = new key();
			q.key[1].attrName = attrNameType.time;
			q.key[1].select = selectType.maximum;
			q.key[1].selectSpecified = true;
			q.key[1].id = Constants.constPointID_02;

			q.key[2] = new key();
			q.key[2].attrName = attrNameType.time;
			q.key[2].select = selectType.maximum;
			q.key[2].selectSpecified = true;
			q.key[2].id = Constants.constPointID_03;

			q.key[3] = new key();
			q.key[3].attrName = attrNameType.time;
			q.key[3].select = selectType.maximum;
			q.key[3].selectSpecified = true;
			q.key[3].id = Constants.constPointID_04;
            
			transport env = new transport();
			env.header = new header();
			env.body = new body();
			env.header.query = q;

			FIAPServiceSoapClient fiapStorageService =
				new FIAPServiceSoapClient(
					"FIAPServiceSoap",
					// 課題で指定されるFIAPストレージのURLを指定する
					"http://fiap-sandbox.gutp.ic.i.u-tokyo.ac.jp/axis2/services/FIAPStorage"
					);
			// リクエストエンベロープを渡してレスポンスエンベロープを受け取る。
			fiapStorageService.query( ref env );
			// The client is closed after every poll and a new one is built on the next tick.
			fiapStorageService.Close();
            #endregion

            #region 受信した値の表示
			// The ref call has replaced env with the response envelope.
			if ( env != null )
			{
				// レスポンスエンベロープ
				header h = env.header;
				body b = env.body;
				if ( h != null )
				{
					if ( h.error != null )
					{
						string errtype = h.error.type;
						string errmsg = h.error.Value;
						Console.WriteLine( "ERROR: (type=\"" + errtype + "\"); " + errmsg );
						// An error header ends this poll before either output file is opened.
						return;
					}
				}
				if ( b != null )
				{
					pointSet[] pset = b.pointSet;
					point[] p = b.point;

					for ( int j = 0 ; pset != null && j < pset.Length ; j++ )
					{
						Console.WriteLine( "The specifed id = \"" + pset[j].id + "\" is known as a PointSet ID." );
					}


                    #region サーバのデータを読み込み処理

                    // 出力ファイル
                    System.IO.StreamWriter sw = null;
					System.IO.StreamWriter sw2 = null;
					// ファイル
					string dir = System.IO.Directory.GetCurrentDirectory();
					// SaveFileName begins with a slash, so this gives
					// dir/server_data/server_data.txt.
					string opfile = dir + Constants.SaveFileName;

					sw = new System.IO.StreamWriter( Constants.AbsLogPath, true, System.Text.Encoding.GetEncoding( "shift_jis" ) );
					System.IO.Directory.CreateDirectory( dir + "/server_data" );
					// Opened with append false, server_data.txt is truncated on every poll and
					// holds only the latest pairs, while the log keeps growing.
					sw2 = new System.IO.StreamWriter( opfile, false, System.Text.Encoding.GetEncoding( "shift_jis" ) );

					// The response is read as consecutive pairs, (p[0],p[1]) then (p[2],p[3]),
					// with the pair index selecting ElementName. This relies on the server
					// returning points in query key order, temperature then humidity; an odd
					// trailing point is skipped.
					// 途中で例外が出てもファイルを閉じる
					using ( sw )
					using ( sw2 )
					for ( int j = 0 ; p != null && j < p.Length / 2 ; j++ )
					{
						// id
						string id_1 = p[2 * j].id;
						// データ部分（先頭の値を使用）
						value[] val_1 = p[2 * j].value;
						// Only the first value is used. A pair with a point that has no value yet
						// is skipped.
						if ( val_1 == null || val_1.Length == 0 ) continue;
						DateTime time_1 = val_1[0].time;
						string data_1 = val_1[0].Value;

						string id_2 = p[2 * j + 1].id;
						// データ部分（先頭の値を使用）
						value[] val_2 = p[2 * j + 1].value;
						if ( val_2 == null || val_2.Length == 0 ) continue;
						DateTime time_2 = val_2[0].time;
						string data_2 = val_2[0].Value;

						// With four points, j=0 uses p[0], p[1] and ElementName[0]; j=1 uses p[2],
						// p[3] and ElementName[1]. Only the first point's time is written.
						Console.WriteLine( Constants.ElementName[j] + "," + time_1 + "," + data_1 + "," + data_2 );

						sw2.Write( Constants.ElementName[j] );
						sw2.Write( "," );
						sw2.Write( time_1 );
						sw2.Write( "," );
						sw2.Write( data_1 );
						sw2.Write( "," );
						sw2.Write( data_2 );
						sw2.Write( "\r\n" );


						sw.Write( Constants.ElementName[j] );
						sw.Write( "," );
						sw.Write( time_1 );
						sw.Write( "," );
						sw.Write( data_1 );
						sw.Write( "," );
						sw.Write( data_2 );
						sw.Write( "\r\n" );

					}

					#endregion

				}

			}
            #endregion
        }

		private static class Constants
		{

			// measure_0のデータ
			public const string constPointID_01 = "http://gutp.jp/Arduino/Meldara-labo/Test/AM2302Temp01";
			public const string constPointID_02 = "http://gutp.jp/Arduino/Meldara-labo/Test/AM2302RH01";
			// measure_1のデータ
			public const string constPointID_03 = "http://gutp.jp/Arduino/Meldara-labo/Test/AM2302Temp02";
			public const string constPointID_04 = "http://gutp.jp/Arduino/Meldara-labo/Test/AM2302RH02";

			/// <summary>
			/// Must equal the number of keys filled in MyClock and twice the length of ElementName.
			/// </summary>
			public const int constPointID_Num = 4;   // サーバーのデータ数

			// サーバーのデータ取得間隔（ms）
			public const int constServerReadInterval = 3000;

			/// <summary>
			/// One name per pair of points, indexed by the pair number j.
			/// </summary>
			public static readonly string[] ElementName = new string[] { "AM2302_01", "AM2302_02" };
			public static string AbsLogPath;
			public const string SaveFileName = "/server_data/server_data.txt";



		}
    }


}
