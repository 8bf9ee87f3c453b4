using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Controls
{
	/// <summary>
	/// Audio bars user control
	/// </summary>
	public class AudioBars : UserControl
	{
		private System.ComponentModel.IContainer components;

		/// <summary> Outline pen </summary>
		private Pen outline = new Pen(Brushes.Gray, 1);

		/// <summary> Constructor </summary>
		public AudioBars()
		{
			InitializeComponent();
			NumChannels = 0;
			
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary> The number of audio channels </summary>
		public int NumChannels
		{ get; set; }

		/// <summary> The current levels of the audio channels </summary>
		public float[] Levels
		{ get; set; }

		/// <summary>
		/// Set the current volume levels.
		/// </summary>
		public void SetLevels(float[] levels)
		{
			Levels = levels;
			NumChannels = levels.Length;
			Invalidate();
		}

		/// <summary>
		/// OnPaint
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// Levels stays null until SetLevels runs, so this check keeps painting off it while
			// NumChannels is 0.
			if (NumChannels > 0)
			{
				// For each audio channel
				for (int channel = 0; channel < Math.Min(NumChannels, Levels.Length); ++channel)
				{
					// The level: 0 - 1
					float level = Levels[channel];

					// Convert to db
					double db = 20 * Math.Log10(level);
					// Log10 of 0 is negative infinity, so clamping draws silence as an empty bar.
					// Example: level 0.1 gives -20 dB, putting y at 20/78 of the drawable height.
					db = Math.Max(db, -78);

					// Map: -78-0 dB to the bar height (bottom to top)
					int y = (int)((Height - 4) * (1 - (db + 78) / 78));

					// Columns are 4 px wide on a 6 px pitch. The fill starts at the level, and the
					// outline spans the full height.
					e.Graphics.FillRectangle(Brushes.LightSalmon, Rectangle.FromLTRB(2 + channel * 6, 2 + y, 2 + channel * 6 + 4, Height - 2));
					e.Graphics.DrawRectangle(outline, Rectangle.FromLTRB(2 + channel * 6, 2, 2 + channel * 6 + 4, Height - 2));
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing)
			{
				outline.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// AudioBars
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "AudioBars";
			this.Size = new System.Drawing.Size(658, 150);
			this.ResumeLayout(false);
		}
	}
}
