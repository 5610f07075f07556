/*
 * Flips a bitmap upside down when enabled, as an IPlugin. The string flag config_ is set by the
 * Yes/No dialog in EHandler or by writing Config. Apply flips only when the flag is exactly
 * "true"; the Config getter returns an empty string.
 */
using Plugin;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace VFlip
{
    /// <summary>
    /// 画像を上下反転するプラグイン
    /// </summary>
    public class VFlip : IPlugin
    {
        /// <summary>
        /// Starts disabled, so images pass through untouched until enabled.
        /// </summary>
        string config_ = "false";

        public string Name
        {
            get
            {
                return "VFlip";
            }
        }

        public string Abstract
        {
            get
            {
                return "画像の上下を反転させるプラグインです";
            }
        }

        public void EHandler(object sender, EventArgs e)
        {
            DialogResult ret = MessageBox.Show("プラグインを有効にしますか？", "VFlip 設定", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (ret == DialogResult.Yes)
            {
                config_ = "true";
            }
            else
            {
                config_ = "false";
            }
        }

        public string Config
        {
            set
            {
                config_ = value;
            }
            get
            {
                return "";
            }
        }

        public void Apply(ref Bitmap bmp, double time)
        {
            if (config_ == "true")
            {
                // Flips the caller's bitmap in place, so no new Bitmap is assigned through the
                // ref.
                bmp.RotateFlip(RotateFlipType.RotateNoneFlipY);
            }
        }
    }
}
