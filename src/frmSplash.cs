/*
 * A borderless, topmost, screen-centred splash window whose only control is a status label;
 * callers replace that label's text through ISplashForm while startup work runs.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GardeLin
{
	public class frmSplash : Form, ISplashForm
	{
		private IContainer components;

		private Label lblStatus;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmSplash));
			this.lblStatus = new Label();
			base.SuspendLayout();
			this.lblStatus.AutoSize = true;
			this.lblStatus.BackColor = Color.Transparent;
			this.lblStatus.Location = new Point(229, 261);
			this.lblStatus.Name = ResourceStrings.LookupTable.GetString(30234);
			this.lblStatus.Size = new Size(54, 13);
			this.lblStatus.TabIndex = 0;
			this.lblStatus.Text = ResourceStrings.LookupTable.GetString(30262);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.BackgroundImage = (Image)componentResourceManager.GetObject(ResourceStrings.LookupTable.GetString(30286));
			base.ClientSize = new Size(600, 379);
			base.Controls.Add(this.lblStatus);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Icon = (Icon)componentResourceManager.GetObject(ResourceStrings.LookupTable.GetString(2224));
			base.Name = ResourceStrings.LookupTable.GetString(30332);
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = ResourceStrings.LookupTable.GetString(30332);
			base.TopMost = true;
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		public frmSplash()
		{
			this.InitializeComponent();
		}

		void ISplashForm.SetStatusInfo(string NewStatusInfo)
		{
			this.lblStatus.Text = NewStatusInfo;
		}
	}
}
