// Stand-in for the maker's framework library (Synotix.Forms.Assistant): the title panel at the top
// of an assistant page.
using System.Drawing;
using System.Windows.Forms;

namespace Synotix.Forms.Assistant
{
	/// <summary>
	/// Draws a bold Title and a Description below it, an optional Image on the right and a border
	/// line at the bottom.
	/// </summary>
	public class Header : Panel
	{
		private string title = "";
		private string description = "";

		public Header()
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
		}

		/// <summary>
		/// The bold first line.
		/// </summary>
		public string Title
		{
			get { return title; }
			set
			{
				title = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The text below the title.
		/// </summary>
		public string Description
		{
			get { return description; }
			set
			{
				description = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The image on the right, drawn when ImageVisible is set.
		/// </summary>
		public Image Image { get; set; }

		public bool ImageVisible { get; set; }

		/// <summary>
		/// The colour of the bottom line.
		/// </summary>
		public Color BorderColor { get; set; } = SystemColors.ControlDark;

		/// <summary>
		/// The room between the edges and the texts.
		/// </summary>
		public Padding PanelPadding { get; set; } = new Padding(9, 7, 6, 4);

		/// <summary>
		/// Whether the texts and image are drawn.
		/// </summary>
		public bool PanelVisible { get; set; } = true;

		/// <summary>
		/// A colour as "r; g; b" (a designer setting).
		/// </summary>
		public string BackColorRGB { get; set; }

		/// <summary>
		/// Draws the texts, the image and the bottom line.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			using (Pen pen = new Pen(BorderColor))
			{
				g.DrawLine(pen, 0, Height - 1, Width, Height - 1);
			}
			if (!PanelVisible)
			{
				return;
			}
			Rectangle r = new Rectangle(PanelPadding.Left, PanelPadding.Top,
				Width - PanelPadding.Horizontal, Height - PanelPadding.Vertical);
			if (ImageVisible && Image != null)
			{
				g.DrawImage(Image, r.Right - Image.Width, r.Top);
				r.Width -= Image.Width + PanelPadding.Right;
			}
			using (Font bold = new Font(Font, FontStyle.Bold))
			using (Brush brush = new SolidBrush(ForeColor))
			{
				SizeF size = g.MeasureString(title, bold, r.Width);
				g.DrawString(title, bold, brush, r);
				r.Y += (int)size.Height + 2;
				r.Height -= (int)size.Height + 2;
				g.DrawString(description, Font, brush, r);
			}
		}
	}
}
