/*
 * A modal Windows Forms dialog that gathers the settings for writing an AVI file: target path, FLV
 * conversion, whether to delete the intermediate file, audio merge and an optional start/end
 * range. The caller builds it with the raw-mode flag and shows it modally. Pressing Save runs
 * btnOK_Click, which checks the path, confirms any overwrite and parses the range before setting
 * DialogResult.OK. The caller then reads FileName, Start, End and the Is…Required and …Specified
 * properties. The dialog keeps only the parsed range as its own state, and the remaining getters
 * read the controls directly.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LipSync {
	/// <summary>
	/// AviOutput の概要の説明です。
	/// </summary>
	public class AviOutput : System.Windows.Forms.Form {
		private System.Windows.Forms.TextBox txtFile;
		private System.Windows.Forms.Label lblFileName;
		private System.Windows.Forms.Button btnFile;
		private System.Windows.Forms.Button btnVideoCompression;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.CheckBox chkStart;
		private System.Windows.Forms.GroupBox groupStartEnd;
		private System.Windows.Forms.TextBox txtEnd;
		private System.Windows.Forms.TextBox txtStart;
		private System.Windows.Forms.CheckBox chkEnd;
		private System.Windows.Forms.GroupBox groupVideo;
		private System.Windows.Forms.CheckBox chkDeleteIntermediate;
		private System.Windows.Forms.CheckBox chkFLV;
		private System.Windows.Forms.GroupBox groupAudio;
		private System.Windows.Forms.CheckBox chkMergeAudio;
		private System.Windows.Forms.Label txtDescription;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Kept from the constructor; nothing else in this class reads it after the controls are
		/// set up.
		/// </summary>
		private bool m_is_raw_mode;

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナサポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
            this.txtFile = new System.Windows.Forms.TextBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.btnFile = new System.Windows.Forms.Button();
            this.btnVideoCompression = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.chkStart = new System.Windows.Forms.CheckBox();
            this.groupStartEnd = new System.Windows.Forms.GroupBox();
            this.txtEnd = new System.Windows.Forms.TextBox();
            this.txtStart = new System.Windows.Forms.TextBox();
            this.chkEnd = new System.Windows.Forms.CheckBox();
            this.groupVideo = new System.Windows.Forms.GroupBox();
            this.chkDeleteIntermediate = new System.Windows.Forms.CheckBox();
            this.chkFLV = new System.Windows.Forms.CheckBox();
            this.txtDescription = new System.Windows.Forms.Label();
            this.groupAudio = new System.Windows.Forms.GroupBox();
            this.chkMergeAudio = new System.Windows.Forms.CheckBox();
            this.groupStartEnd.SuspendLayout();
            this.groupVideo.SuspendLayout();
            this.groupAudio.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFile
            // 
            this.txtFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtFile.Location = new System.Drawing.Point(73, 14);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(241, 19);
            this.txtFile.TabIndex = 3;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(15, 17);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(51, 12);
            this.lblFileName.TabIndex = 4;
            this.lblFileName.Text = "ファイル名";
            // 
            // btnFile
            // 
            this.btnFile.Location = new System.Drawing.Point(320, 12);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(24, 23);
            this.btnFile.TabIndex = 13;
            this.btnFile.Text = "...";
            this.btnFile.UseVisualStyleBackColor = true;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // btnVideoCompression
            // 
            this.btnVideoCompression.Enabled = false;
            this.btnVideoCompression.Location = new System.Drawing.Point(142, 423);
            this.btnVideoCompression.Name = "btnVideoCompression";
            this.btnVideoCompression.Size = new System.Drawing.Size(113, 24);
            this.btnVideoCompression.TabIndex = 14;
            this.btnVideoCompression.Text = "ビデオ圧縮";
            this.btnVideoCompression.UseVisualStyleBackColor = true;
            this.btnVideoCompression.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(266, 298);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(167, 298);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 18;
            this.btnOK.Text = "保存";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // chkStart
            // 
            this.chkStart.AutoSize = true;
            this.chkStart.Location = new System.Drawing.Point(46, 27);
            this.chkStart.Name = "chkStart";
            this.chkStart.Size = new System.Drawing.Size(48, 16);
            this.chkStart.TabIndex = 21;
            this.chkStart.Text = "開始";
            this.chkStart.UseVisualStyleBackColor = true;
            this.chkStart.CheckedChanged += new System.EventHandler(this.chkStart_CheckedChanged);
            // 
            // groupStartEnd
            // 
            this.groupStartEnd.Controls.Add(this.txtEnd);
            this.groupStartEnd.Controls.Add(this.txtStart);
            this.groupStartEnd.Controls.Add(this.chkEnd);
            this.groupStartEnd.Controls.Add(this.chkStart);
            this.groupStartEnd.Location = new System.Drawing.Point(15, 181);
            this.groupStartEnd.Name = "groupStartEnd";
            this.groupStartEnd.Size = new System.Drawing.Size(327, 100);
            this.groupStartEnd.TabIndex = 22;
            this.groupStartEnd.TabStop = false;
            this.groupStartEnd.Text = "出力範囲を指定";
            // 
            // txtEnd
            // 
            this.txtEnd.Enabled = false;
            this.txtEnd.Location = new System.Drawing.Point(127, 63);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new System.Drawing.Size(144, 19);
            this.txtEnd.TabIndex = 24;
            this.txtEnd.Text = "0";
            // 
            // txtStart
            // 
            this.txtStart.Enabled = false;
            this.txtStart.Location = new System.Drawing.Point(127, 25);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(144, 19);
            this.txtStart.TabIndex = 23;
            this.txtStart.Text = "0";
            // 
            // chkEnd
            // 
            this.chkEnd.AutoSize = true;
            this.chkEnd.Location = new System.Drawing.Point(46, 65);
            this.chkEnd.Name = "chkEnd";
            this.chkEnd.Size = new System.Drawing.Size(48, 16);
            this.chkEnd.TabIndex = 22;
            this.chkEnd.Text = "終了";
            this.chkEnd.UseVisualStyleBackColor = true;
            this.chkEnd.CheckedChanged += new System.EventHandler(this.chkEnd_CheckedChanged);
            // 
            // groupVideo
            // 
            this.groupVideo.Controls.Add(this.chkDeleteIntermediate);
            this.groupVideo.Controls.Add(this.chkFLV);
            this.groupVideo.Location = new System.Drawing.Point(15, 44);
            this.groupVideo.Name = "groupVideo";
            this.groupVideo.Size = new System.Drawing.Size(327, 64);
            this.groupVideo.TabIndex = 23;
            this.groupVideo.TabStop = false;
            this.groupVideo.Text = "ビデオ";
            // 
            // chkDeleteIntermediate
            // 
            this.chkDeleteIntermediate.AutoSize = true;
            this.chkDeleteIntermediate.Enabled = false;
            this.chkDeleteIntermediate.Location = new System.Drawing.Point(154, 29);
            this.chkDeleteIntermediate.Name = "chkDeleteIntermediate";
            this.chkDeleteIntermediate.Size = new System.Drawing.Size(134, 16);
            this.chkDeleteIntermediate.TabIndex = 18;
            this.chkDeleteIntermediate.Text = "中間ファイルを削除する";
            this.chkDeleteIntermediate.UseVisualStyleBackColor = true;
            // 
            // chkFLV
            // 
            this.chkFLV.AutoSize = true;
            this.chkFLV.Location = new System.Drawing.Point(35, 29);
            this.chkFLV.Name = "chkFLV";
            this.chkFLV.Size = new System.Drawing.Size(70, 16);
            this.chkFLV.TabIndex = 17;
            this.chkFLV.Text = "flvに変換";
            this.chkFLV.UseVisualStyleBackColor = true;
            this.chkFLV.CheckedChanged += new System.EventHandler(this.chkFLV_CheckedChanged);
            // 
            // txtDescription
            // 
            this.txtDescription.AutoSize = true;
            this.txtDescription.Enabled = false;
            this.txtDescription.Location = new System.Drawing.Point(294, 429);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(9, 12);
            this.txtDescription.TabIndex = 19;
            this.txtDescription.Text = " ";
            this.txtDescription.Visible = false;
            // 
            // groupAudio
            // 
            this.groupAudio.Controls.Add(this.chkMergeAudio);
            this.groupAudio.Location = new System.Drawing.Point(15, 114);
            this.groupAudio.Name = "groupAudio";
            this.groupAudio.Size = new System.Drawing.Size(327, 61);
            this.groupAudio.TabIndex = 24;
            this.groupAudio.TabStop = false;
            this.groupAudio.Text = "オーディオ";
            // 
            // chkMergeAudio
            // 
            this.chkMergeAudio.AutoSize = true;
            this.chkMergeAudio.Enabled = false;
            this.chkMergeAudio.Location = new System.Drawing.Point(35, 26);
            this.chkMergeAudio.Name = "chkMergeAudio";
            this.chkMergeAudio.Size = new System.Drawing.Size(96, 16);
            this.chkMergeAudio.TabIndex = 0;
            this.chkMergeAudio.Text = "AVIに埋め込む";
            this.chkMergeAudio.UseVisualStyleBackColor = true;
            // 
            // AviOutput
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(355, 338);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.groupAudio);
            this.Controls.Add(this.groupVideo);
            this.Controls.Add(this.groupStartEnd);
            this.Controls.Add(this.btnVideoCompression);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.txtFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AviOutput";
            this.ShowInTaskbar = false;
            this.Text = "AviOutput";
            this.groupStartEnd.ResumeLayout(false);
            this.groupStartEnd.PerformLayout();
            this.groupVideo.ResumeLayout(false);
            this.groupVideo.PerformLayout();
            this.groupAudio.ResumeLayout(false);
            this.groupAudio.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

		private void ApplyLanguage() {
			this.btnCancel.Text = MessageEx.GetMessage( MessageID.CANCEL );
			this.btnOK.Text = MessageEx.GetMessage( MessageID.SAVE );
			this.lblFileName.Text = MessageEx.GetMessage( MessageID.FILE_NAME );
			this.groupVideo.Text = MessageEx.GetMessage( MessageID.VIDEO );
			this.groupAudio.Text = MessageEx.GetMessage( MessageID.AUDIO );
			this.chkFLV.Text = MessageEx.GetMessage( MessageID.CONVERT_TO_FLV );
			this.chkMergeAudio.Text = MessageEx.GetMessage( MessageID.MERGE_WAVE_TO_AVI );
			this.chkDeleteIntermediate.Text = MessageEx.GetMessage( MessageID.DELETE_INTERMEDIATE );
			this.btnVideoCompression.Text = MessageEx.GetMessage( MessageID.VIDEO_COMPRESSION );
			this.groupStartEnd.Text = MessageEx.GetMessage( MessageID.OUTPUT_RANGE );
			this.chkStart.Text = MessageEx.GetMessage( MessageID.START );
			this.chkEnd.Text = MessageEx.GetMessage( MessageID.END );
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AviOutput( bool is_raw_mode ) {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Runs after InitializeComponent, so the localized texts replace the designer's
			// Japanese defaults.
			this.ApplyLanguage();
			this.m_is_raw_mode = is_raw_mode;
			// Audio can be embedded only when the file at TTS.m_audio_file exists; otherwise the
			// checkbox stays disabled, as the designer left it.
			if( File.Exists( TTS.m_audio_file ) ) {
				this.chkMergeAudio.Enabled = true;
			} else {
				this.chkMergeAudio.Enabled = false;
			}
			// In both cases the compression button and description label keep Visible = false from
			// the designer, so only their Enabled state changes.
			if( is_raw_mode ) {
				this.btnVideoCompression.Enabled = false;
				this.txtDescription.Enabled = false;
			} else {
				this.btnVideoCompression.Enabled = true;
				this.txtDescription.Enabled = true;
			}
		}

		/// <summary>
		/// Holds the value parsed from txtStart by the last successful Save; it is parsed whether
		/// or not StartSpecified is true, so check that flag first.
		/// </summary>
		public float Start {
			get {
				return m_start;
			}
		}

		public float End {
			get {
				return m_end;
			}
		}

		#region プロパティ
		private float m_start;
		private float m_end;
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e) {
			// A box cleared by hand keeps Save enabled; FileName can't make a path of an empty name.
			if( this.txtFile.Text.Trim() == "" ) {
				MessageBox.Show( MessageEx.GetMessage( MessageID.FILE_NAME ), MessageEx.GetMessage( MessageID.ERROR ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}
			// The getter may rewrite txtFile, so every later check and message uses this
			// normalized path.
			string file = this.FileName;
			if( !Directory.Exists( Path.GetDirectoryName( file ) ) ) {
				MessageBox.Show( MessageEx.GetMessage( MessageID.DIRECTORY ) + " " + Path.GetDirectoryName( file ) + " " + MessageEx.GetMessage( MessageID.DOES_NOT_EXIST ), MessageEx.GetMessage( MessageID.ERROR ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return;
			}
			// The save dialog has OverwritePrompt off, so this is the one place where replacing an
			// existing file is confirmed; answering No leaves the dialog open.
			if( File.Exists( file ) ) {
				if( MessageBox.Show( file + " " + MessageEx.GetMessage( MessageID.ALREADY_EXISTS ) + "\n" + MessageEx.GetMessage( MessageID.REPLACE_IT ), "LipSync", MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) == DialogResult.No ) {
					return;
				}
			}
			// Both boxes are parsed even when their checkbox is off (their default text is "0");
			// if either fails, DialogResult is never set and the dialog stays open.
			try {
				this.m_start = float.Parse( this.txtStart.Text );
				this.m_end = float.Parse( this.txtEnd.Text );
				this.DialogResult = DialogResult.OK;
			} catch {
				MessageBox.Show( MessageEx.GetMessage( MessageID.INVALID_VALUE ), MessageEx.GetMessage( MessageID.ERROR ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		public string FileName {
			get {
				// The comparison is case-sensitive, so "C:\out\clip.AVI" and "C:\out\clip.mov"
				// both become "C:\out\clip.avi", and the textbox is rewritten with the new path.
				if( Path.GetExtension( this.txtFile.Text ) != ".avi" ) {
					string oldtext = this.txtFile.Text;
					this.txtFile.Text = Path.Combine( Path.GetDirectoryName( oldtext ), Path.GetFileNameWithoutExtension( oldtext ) + ".avi" );
				}
				return this.txtFile.Text;
			}
		}

		private void btnFile_Click(object sender, System.EventArgs e) {
			using ( SaveFileDialog sfd = new SaveFileDialog() ) {
				sfd.Filter = MessageEx.GetMessage( MessageID.FILTER_AVI );
				sfd.OverwritePrompt = false;
				if ( sfd.ShowDialog() == DialogResult.OK ) {
					this.txtFile.Text = sfd.FileName;
					this.JudgeWritable();
				}
			}
		}

		/// <summary>
		/// Save starts disabled in the designer and is enabled here once the file dialog has set a
		/// non-empty path.
		/// </summary>
		private void JudgeWritable() {
			if( this.txtFile.Text != "" ) {
				this.btnOK.Enabled = true;
			} else {
				this.btnOK.Enabled = false;
			}
		}

		private void btnAudioCompression_Click(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Closing is handled by the button's DialogResult.Cancel, so this handler needs no code.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Focus moves to the box only when it is enabled, so the user can type the range value at
		/// once.
		/// </summary>
		private void chkStart_CheckedChanged(object sender, System.EventArgs e) {
			this.txtStart.Enabled = this.chkStart.Checked;
			if ( this.txtStart.Enabled ) this.txtStart.Focus();
		}

		private void chkEnd_CheckedChanged(object sender, System.EventArgs e) {
			this.txtEnd.Enabled = this.chkEnd.Checked;
			if ( this.txtEnd.Enabled ) this.txtEnd.Focus();
		}

		public bool StartSpecified {
			get {
				return this.chkStart.Checked;
			}
		}

		public bool EndSpecified {
			get {
				return this.chkEnd.Checked;
			}
		}

		/// <summary>
		/// Unchecking FLV disables the delete option but does not clear its Checked state.
		/// </summary>
		private void chkFLV_CheckedChanged(object sender, System.EventArgs e) {
			this.chkDeleteIntermediate.Enabled = this.chkFLV.Checked;
		}

		public bool IsWaveMergeRequired {
			get {
				return this.chkMergeAudio.Checked;
			}
		}

		public bool IsFlvEncodeRequired {
			get {
				return this.chkFLV.Checked;
			}
		}

		public bool IsDeleteIntermediateRequired {
			get {
				return this.chkDeleteIntermediate.Checked;
			}
		}

    }
}
