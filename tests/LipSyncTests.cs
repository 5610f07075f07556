/*
 * xUnit tests that drive the AviOutput dialog through its named controls, check MessageEx texts
 * under two UI cultures, and check that ComboBoxEx is disposed with its form. The tests set shared
 * static state and the thread culture, then restore them in finally blocks. One test uses a timer
 * to close a modal warning so the test can go on.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LipSync;
using Xunit;

namespace Tests {
	public class LipSyncTests {
		/// <summary>
		/// Searches child controls recursively and takes the first control with that name. A
		/// missing name throws an index error, and a control of another type fails the cast.
		/// </summary>
		static T Find<T>( Control parent, string name ) where T : Control {
			return (T)parent.Controls.Find( name, true )[0];
		}

		[Fact]
		public void SaveReturnsAviNameAndRange() {
			string dir = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString() );
			Directory.CreateDirectory( dir );
			try {
				using( AviOutput dlg = new AviOutput( true ) ) {
					// The dialog is shown so that its buttons are visible. PerformClick raises
					// Click only on a control that can be selected.
					dlg.Show();
					Find<TextBox>( dlg, "txtFile" ).Text = Path.Combine( dir, "clip.mp4" );
					Find<Button>( dlg, "btnOK" ).Enabled = true; // what a pick with "..." does
					// the box cleared by hand: a warning (closed here), not a crash, and the dialog stays open
					Find<TextBox>( dlg, "txtFile" ).Text = "";
					using( System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() ) {
						// The timer ticks inside the modal warning's message loop and closes the
						// first open form that is not the dialog, so PerformClick can return.
						timer.Tick += delegate { foreach( Form f in Application.OpenForms ) if( f != dlg ) { f.Close(); break; } };
						timer.Start();
						Find<Button>( dlg, "btnOK" ).PerformClick();
					}
					// None means the empty name left the dialog open.
					Assert.Equal( DialogResult.None, dlg.DialogResult );
					Find<TextBox>( dlg, "txtFile" ).Text = Path.Combine( dir, "clip.mp4" );
					Find<CheckBox>( dlg, "chkFLV" ).Checked = true;
					Assert.True( Find<CheckBox>( dlg, "chkDeleteIntermediate" ).Enabled );
					Find<CheckBox>( dlg, "chkStart" ).Checked = true;
					Assert.True( Find<TextBox>( dlg, "txtStart" ).Enabled );
					// Formatted in the current culture, so the decimal separator matches the local
					// one.
					Find<TextBox>( dlg, "txtStart" ).Text = 1.5f.ToString();
					Find<Button>( dlg, "btnOK" ).PerformClick();
					Assert.Equal( DialogResult.OK, dlg.DialogResult );
					// The extension is replaced: clip.mp4 becomes clip.avi.
					Assert.Equal( Path.Combine( dir, "clip.avi" ), dlg.FileName );
					Assert.True( dlg.StartSpecified );
					Assert.Equal( 1.5f, dlg.Start );
					Assert.False( dlg.EndSpecified );
				}
			} finally {
				// Removes the temporary directory even when an assertion fails.
				Directory.Delete( dir, true );
			}
		}

		[Fact]
		public void AudioBoxIsOfferedOnlyForAnExistingFile() {
			// GetTempFileName creates an empty file, so this path exists. The ".missing" suffix
			// below names a path that does not.
			string file = Path.GetTempFileName();
			try {
				TTS.m_audio_file = file;
				using( AviOutput dlg = new AviOutput( false ) ) {
					Assert.True( Find<CheckBox>( dlg, "chkMergeAudio" ).Enabled );
				}
				TTS.m_audio_file = file + ".missing";
				using( AviOutput dlg = new AviOutput( false ) ) {
					Assert.False( Find<CheckBox>( dlg, "chkMergeAudio" ).Enabled );
				}
			} finally {
				File.Delete( file );
				// The static path is cleared so that later tests do not inherit it.
				TTS.m_audio_file = "";
			}
		}

		[Theory]
		[InlineData( "ja-JP", "保存" )]
		[InlineData( "en-US", "Save" )]
		public void TextsFollowTheUICulture( string culture, string save ) {
			CultureInfo old = Thread.CurrentThread.CurrentUICulture;
			// GetMessage and the dialog read CurrentUICulture, so the thread's culture is switched
			// here and restored in finally.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo( culture );
			try {
				foreach( MessageID id in Enum.GetValues( typeof( MessageID ) ) ) {
					Assert.NotEqual( "", MessageEx.GetMessage( id ) );
				}
				Assert.Equal( save, MessageEx.GetMessage( MessageID.SAVE ) );
				using( AviOutput dlg = new AviOutput( true ) ) {
					Assert.Equal( save, Find<Button>( dlg, "btnOK" ).Text );
				}
				using( SaveFileDialog sfd = new SaveFileDialog() ) {
					// Assigning a malformed filter throws ArgumentException, so this checks the
					// pair structure under each culture.
					sfd.Filter = MessageEx.GetMessage( MessageID.FILTER_AVI );
				}
			} finally {
				Thread.CurrentThread.CurrentUICulture = old;
			}
		}

		[Fact]
		public void ComboBoxIsDisposedWithItsForm() {
			Form form = new Form();
			ComboBoxEx combo = new ComboBoxEx();
			form.Controls.Add( combo );
			form.Dispose();
			// Disposing a form also disposes the controls it holds.
			Assert.True( combo.IsDisposed );
		}
	}
}
