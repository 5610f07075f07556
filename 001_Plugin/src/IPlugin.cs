using System;
using System.Drawing;

namespace Plugin
{
    /// <summary>
    /// ホストプログラムが読み込むプラグインの契約
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// プラグインの名前
        /// </summary>
        string Name { get; }

        /// <summary>
        /// プラグインの説明
        /// </summary>
        string Abstract { get; }

        /// <summary>
        /// プラグインの設定を開く
        /// </summary>
        void EHandler(object sender, EventArgs e);

        /// <summary>
        /// 設定を文字列で保存・復元する
        /// </summary>
        string Config { get; set; }

        /// <summary>
        /// フレームの画像にプラグインを適用する
        /// </summary>
        void Apply(ref Bitmap bmp, double time);
    }
}
