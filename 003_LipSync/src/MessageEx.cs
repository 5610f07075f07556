/*
 * Returns a short UI text for a MessageID, in Japanese when the current UI culture's two-letter
 * language is "ja" and in English for every other culture. GetMessage reads the culture on each
 * call and keeps no state, so a change to the thread's UI culture shows up on the next call.
 * Dialog code looks up its labels, warnings and file-dialog filters here.
 */
using System.Globalization;

namespace LipSync {
	/// <summary>
	/// UI カルチャが日本語なら日本語、それ以外は英語のメッセージを返す
	/// </summary>
	public class MessageEx {
		public static string GetMessage( MessageID id ) {
			// The culture is read on every call, so "ja-JP" and "ja" both give Japanese, and so
			// does any other culture whose language is Japanese.
			bool ja = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja";
			switch( id ) {
				case MessageID.CANCEL: return ja ? "キャンセル" : "Cancel";
				case MessageID.SAVE: return ja ? "保存" : "Save";
				case MessageID.FILE_NAME: return ja ? "ファイル名" : "File name";
				case MessageID.VIDEO: return ja ? "ビデオ" : "Video";
				case MessageID.AUDIO: return ja ? "オーディオ" : "Audio";
				case MessageID.CONVERT_TO_FLV: return ja ? "flvに変換" : "Convert to FLV";
				case MessageID.MERGE_WAVE_TO_AVI: return ja ? "AVIに埋め込む" : "Embed in AVI";
				case MessageID.DELETE_INTERMEDIATE: return ja ? "中間ファイルを削除する" : "Delete intermediate file";
				case MessageID.VIDEO_COMPRESSION: return ja ? "ビデオ圧縮" : "Video compression";
				case MessageID.OUTPUT_RANGE: return ja ? "出力範囲を指定" : "Specify output range";
				case MessageID.START: return ja ? "開始" : "Start";
				case MessageID.END: return ja ? "終了" : "End";
				case MessageID.DIRECTORY: return ja ? "ディレクトリ" : "Directory";
				case MessageID.DOES_NOT_EXIST: return ja ? "は存在しません" : "does not exist";
				case MessageID.ERROR: return ja ? "エラー" : "Error";
				case MessageID.ALREADY_EXISTS: return ja ? "は既に存在します。" : "already exists.";
				case MessageID.REPLACE_IT: return ja ? "上書きしますか？" : "Do you want to replace it?";
				case MessageID.INVALID_VALUE: return ja ? "数値が正しくありません" : "The value is not a valid number";
				// The filter holds description|pattern pairs joined by bars, in the form that a
				// file dialog's Filter property expects. The Japanese and English strings must
				// keep the same number of parts.
				case MessageID.FILTER_AVI: return ja ? "AVIファイル(*.avi)|*.avi|すべてのファイル(*.*)|*.*" : "AVI file (*.avi)|*.avi|All files (*.*)|*.*";
			}
			// An id with no case falls through to an empty string. The tests reject this for every
			// enum value.
			return "";
		}
	}
}
