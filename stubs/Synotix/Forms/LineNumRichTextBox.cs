// Stand-in for the maker's framework library (Synotix.Forms): the line number column beside the
// editor of a project tab.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Synotix.Forms
{
	/// <summary>
	/// Draws the line numbers of its ParentRichTextBox level with the lines, following its scrolling.
	/// </summary>
	public class LineNumRichTextBox : Control
	{
		/// <summary>
		/// The side of the parent box that the numbers stand on.
		/// </summary>
		public enum LineNumberDockSide
		{
			None,
			Left,
			Right
		}

		private RichTextBox parentRichTextBox;

		public LineNumRichTextBox()
		{
			DoubleBuffered = true;
			ForeColor = Color.SlateGray;
		}

		/// <summary>
		/// The box whose lines are numbered; the numbers are redrawn when it scrolls, changes or
		/// is resized.
		/// </summary>
		public RichTextBox ParentRichTextBox
		{
			get { return parentRichTextBox; }
			set
			{
				if (parentRichTextBox != null)
				{
					parentRichTextBox.VScroll -= ParentBoxChanged;
					parentRichTextBox.TextChanged -= ParentBoxChanged;
					parentRichTextBox.Resize -= ParentBoxChanged;
				}
				parentRichTextBox = value;
				if (value != null)
				{
					Font = value.Font;
					value.VScroll += ParentBoxChanged;
					value.TextChanged += ParentBoxChanged;
					value.Resize += ParentBoxChanged;
				}
				Invalidate();
			}
		}

		/// <summary>
		/// The side of the parent box (a designer setting).
		/// </summary>
		public LineNumberDockSide DockSide { get; set; }

		/// <summary>
		/// Whether the width follows the number of digits of the highest line number.
		/// </summary>
		public bool AutoSizing { get; set; }

		/// <summary>
		/// The horizontal alignment of the numbers (left, centre or right of the given alignment).
		/// </summary>
		public ContentAlignment LineNrs_Alignment { get; set; } = ContentAlignment.TopRight;

		/// <summary>
		/// Whether the numbers are drawn anti-aliased.
		/// </summary>
		public bool LineNrs_AntiAlias { get; set; } = true;

		/// <summary>
		/// Whether the numbers are written in hexadecimal.
		/// </summary>
		public bool LineNrs_AsHexadecimal { get; set; }

		/// <summary>
		/// Whether the numbers are padded with zeroes to the width of the highest one.
		/// </summary>
		public bool LineNrs_LeadingZeroes { get; set; }

		/// <summary>
		/// Shifts every number by this offset.
		/// </summary>
		public Size LineNrs_Offset { get; set; }

		/// <summary>
		/// Whether the numbers are drawn at all.
		/// </summary>
		public bool Show_LineNrs { get; set; } = true;

		/// <summary>Designer setting only.</summary>
		public bool _SeeThroughMode_ { get; set; }

		/// <summary>Designer setting only.</summary>
		public bool LineNrs_ClippedByItemRectangle { get; set; }

		/// <summary>Designer setting only.</summary>
		public bool Show_BackgroundGradient { get; set; }

		/// <summary>Designer setting only.</summary>
		public bool Show_BorderLines { get; set; }

		/// <summary>Designer setting only.</summary>
		public bool Show_GridLines { get; set; }

		/// <summary>Designer setting only.</summary>
		public bool Show_MarginLines { get; set; }

		private void ParentBoxChanged(object sender, EventArgs e)
		{
			if (AutoSizing)
			{
				int digits = Number(LineCount()).Length;
				Width = TextRenderer.MeasureText(new string('0', digits), Font).Width + Padding.Horizontal;
			}
			Invalidate();
		}

		private int LineCount()
		{
			return parentRichTextBox.GetLineFromCharIndex(parentRichTextBox.TextLength) + 1;
		}

		private string Number(int n)
		{
			return n.ToString(LineNrs_AsHexadecimal ? "X" : "D");
		}

		/// <summary>
		/// Draws the numbers of the parent's visible lines, each level with its line.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			RichTextBox box = parentRichTextBox;
			if (box == null || !Show_LineNrs || !box.IsHandleCreated)
			{
				return;
			}
			int lineCount = LineCount();
			int digits = Number(lineCount).Length;
			int first = box.GetLineFromCharIndex(box.GetCharIndexFromPosition(new Point(0, 0)));
			// The parent's client coordinates are turned into this control's, so the numbers stand
			// level with the lines wherever the two controls are placed.
			int shift = PointToClient(box.PointToScreen(Point.Empty)).Y + LineNrs_Offset.Height;
			e.Graphics.TextRenderingHint = LineNrs_AntiAlias ? TextRenderingHint.AntiAlias : TextRenderingHint.SystemDefault;
			using (StringFormat sf = new StringFormat())
			using (Brush brush = new SolidBrush(ForeColor))
			{
				sf.Alignment = ((int)LineNrs_Alignment & 0x444) != 0 ? StringAlignment.Far
					: ((int)LineNrs_Alignment & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Near;
				for (int i = first; i < lineCount; i++)
				{
					int index = box.GetFirstCharIndexFromLine(i);
					if (index < 0)
					{
						break;
					}
					int y = box.GetPositionFromCharIndex(index).Y + shift;
					if (y > ClientSize.Height)
					{
						break;
					}
					string text = Number(i + 1);
					if (LineNrs_LeadingZeroes)
					{
						text = text.PadLeft(digits, '0');
					}
					RectangleF r = new RectangleF(Padding.Left + LineNrs_Offset.Width, y,
						ClientSize.Width - Padding.Horizontal, Font.Height);
					e.Graphics.DrawString(text, Font, brush, r, sf);
				}
			}
		}
	}
}
