namespace LipSync {
	/// <summary>
	/// 口パクを作る音声ファイルの情報
	/// </summary>
	public class TTS {
		/// <summary>
		/// 音声ファイルのパス。ダイアログを開くプログラムが設定する
		/// </summary>
		public static string m_audio_file = "";
	}
}
