/*
 * A ComboBox subclass that adds only a designer component container and disposes of it.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace LipSync {
	/// <summary>
	/// ComboBoxEx の概要の説明です。
	/// </summary>
	public class ComboBoxEx : System.Windows.Forms.ComboBox {
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ComboBoxEx() {
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// Creates the container that Dispose later releases.
		/// </summary>
		private void InitializeComponent() {
            components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
