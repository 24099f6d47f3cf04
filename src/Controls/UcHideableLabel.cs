/*
 * A WinForms label that shows either ContentShow or ContentHide depending on ContentState and
 * returns that string from Text. Setting Text stores it as ContentShow, resizes the control and
 * repaints. Switching state also resizes, so the width follows whichever string is visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Controls
{
	public class UcHideableLabel : Label
	{
		private ContentState contentState;
		private string contentShow;
		private IContainer components;

		public UcHideableLabel()
		{
			InitializeComponent();

			// AutoSize is off so the Width set by PostaviSirinuKontrole is kept.
			AutoSize = false;
			Margin = new Padding(0);
			Padding = new Padding(0);

			ContentState = ContentState.Shown;
		}

		public ContentState ContentState
		{
			get
			{
				return contentState;
			}
			set
			{
				if (contentState != value)
				{
					contentState = value;

					Refresh();
				}
			}
		}

		public void SwitchContentState()
		{
			if (ContentState == ContentState.Hidden)
				ContentState = ContentState.Shown;
			else
				ContentState = ContentState.Hidden;

			PostaviSirinuKontrole();
		}

		public string ContentShow
		{
			get
			{
				return contentShow;
			}
			set
			{
				if (contentShow != value)
				{
					contentShow = value;
				}
			}
		}

		public string ContentHide { get; set; }

		public override string Text
		{
			get
			{
				if (ContentState == ContentState.Shown)
					return ContentShow;
				else
					return ContentHide;
			}
			set
			{
				this.SuspendLayout();
				// A null value is stored as an empty string.
				ContentShow = value ?? "";
				PostaviSirinuKontrole();
				this.ResumeLayout();
				Refresh();
			}
		}

		private void PostaviSirinuKontrole()
		{
			string s = ContentState == ContentState.Shown ? ContentShow : ContentHide;

			int imageWidth = ImageList != null && ImageIndex >= 0 ? ImageList.ImageSize.Width : 0;

			// For example, text measuring 50 with no image and zero margins gives 50 + 0 + 0 + 18
			// = 68.
			Width = Math.Max(IzmeriSirinuStringa(s), imageWidth) + Margin.Left + Margin.Right + 18;
		}

		private int IzmeriSirinuStringa(string s)
		{
			using (Graphics g = CreateGraphics())
			{
				SizeF sizeF = g.MeasureString(s, Font);

				// The float width is truncated, so 49.8 becomes 49.
				return (int)sizeF.Width;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
