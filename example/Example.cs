// An example that plays the host program's part: it loads plug-ins, opens the AVI output dialog
// and orders a time table. It is not a part of the program, which is not in this project.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using LipSync;
using Plugin;

namespace Example {
	public class Program {
		[STAThread]
		public static int Main( string[] args ) {
			// With no arguments, the verb is empty and the usage branch runs.
			string verb = args.Length > 0 ? args[0] : "";
			if( verb == "plugin" && args.Length >= 4 ) {
				// The plugin verb needs the DLL, the input image and the output image. The
				// optional time is parsed with double.Parse in the current culture, so a malformed
				// time throws.
				RunPlugin( args[1], args[2], args[3], args.Length > 4 ? double.Parse( args[4] ) : 0.0 );
			} else if( verb == "avi" ) {
				RunAvi( args );
			} else if( verb == "timetable" ) {
				RunTimeTable( args );
			} else {
				Console.WriteLine( "usage: Example.exe plugin PLUGIN_DLL IN_IMAGE OUT_IMAGE [TIME]" );
				Console.WriteLine( "       Example.exe avi [raw] [AUDIO_FILE]" );
				Console.WriteLine( "       Example.exe timetable BEGIN,END,BODY ..." );
				// Exit code 1 covers an unknown verb and a plugin call with too few arguments.
				// Every handled verb returns 0.
				return 1;
			}
			return 0;
		}

		static void RunPlugin( string dll, string input, string output, double time ) {
			Bitmap bmp = new Bitmap( input );
			foreach( Type type in Assembly.LoadFrom( dll ).GetExportedTypes() ) {
				// Only concrete, exported classes that implement IPlugin are used. Each is built
				// through its parameterless constructor and applied in export order to the same
				// bitmap, so later plugins see earlier results.
				if( !type.IsClass || type.IsAbstract || !typeof( IPlugin ).IsAssignableFrom( type ) ) {
					continue;
				}
				IPlugin plugin = (IPlugin)Activator.CreateInstance( type );
				Console.WriteLine( plugin.Name + ": " + plugin.Abstract );
				// Called with a null sender, as if its settings menu item were clicked.
				plugin.EHandler( null, EventArgs.Empty );
				plugin.Apply( ref bmp, time );
			}
			// The file is saved as PNG whatever extension the output name has.
			bmp.Save( output, ImageFormat.Png );
		}

		static void RunAvi( string[] args ) {
			int i = 1;
			// "raw" is recognised only as the second argument. For "avi raw a.wav", raw is true
			// and the audio file is a.wav. For "avi a.wav", raw is false and the audio file is
			// still a.wav.
			bool raw = args.Length > i && args[i] == "raw";
			if( raw ) {
				i++;
			}
			if( args.Length > i ) {
				// Set before the dialog is built. The tests show that the dialog's audio checkbox
				// depends on this path at construction.
				TTS.m_audio_file = args[i];
			}
			using( AviOutput dlg = new AviOutput( raw ) ) {
				if( dlg.ShowDialog() != DialogResult.OK ) {
					Console.WriteLine( "cancelled" );
					return;
				}
				Console.WriteLine( "FileName: " + dlg.FileName );
				Console.WriteLine( "Start: " + (dlg.StartSpecified ? dlg.Start.ToString() : "-") );
				Console.WriteLine( "End: " + (dlg.EndSpecified ? dlg.End.ToString() : "-") );
				Console.WriteLine( "IsFlvEncodeRequired: " + dlg.IsFlvEncodeRequired );
				Console.WriteLine( "IsDeleteIntermediateRequired: " + dlg.IsDeleteIntermediateRequired );
				Console.WriteLine( "IsWaveMergeRequired: " + dlg.IsWaveMergeRequired );
			}
		}

		static void RunTimeTable( string[] args ) {
			List<TimeTableEntry> list = new List<TimeTableEntry>();
			for( int i = 1; i < args.Length; i++ ) {
				// The split is capped at 3 parts, so the body may contain commas: "1,2,a,b" gives
				// begin 1, end 2 and body "a,b". Fewer than three parts throws.
				string[] part = args[i].Split( new char[] { ',' }, 3 );
				list.Add( new TimeTableEntry( float.Parse( part[0] ), float.Parse( part[1] ), part[2] ) );
			}
			// Ordered by the entries' own comparison, which the tests show uses begin alone.
			// List.Sort is unstable, so entries with equal begins may come out in any order.
			list.Sort();
			foreach( TimeTableEntry entry in list ) {
				Console.WriteLine( entry.begin + "\t" + entry.end + "\t" + entry.body );
			}
		}
	}
}
