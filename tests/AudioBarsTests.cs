using System;
using System.Drawing;
using Xunit;

namespace Controls
{
	/// <summary>
	/// AudioBars tests, on a 40 x 82 px control: 1 dB is 1 px of the 78 px drawable height
	/// </summary>
	public class AudioBarsTests
	{
		/// <summary> Fill and outline colours </summary>
		static readonly int fill = Color.LightSalmon.ToArgb(), outline = Color.Gray.ToArgb();

		/// <summary> Draw the control into a bitmap and give the colour of pixel (x, y) </summary>
		static Func<int, int, int> Draw(AudioBars bars)
		{
			var bitmap = new Bitmap(40, 82);
			bars.Size = bitmap.Size;
			bars.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
			return (x, y) => bitmap.GetPixel(x, y).ToArgb();
		}

		[Fact]
		public void SetLevelsDrawsOneBarPerChannel()
		{
			var bars = new AudioBars();
			bars.SetLevels(new[] { 1f, 0.1f, 0f });
			var pixel = Draw(bars);
			Assert.Equal(fill, pixel(4, 3));
			Assert.NotEqual(fill, pixel(10, 20));
			Assert.Equal(fill, pixel(10, 22));
			Assert.NotEqual(fill, pixel(16, 79));
			Assert.Equal(outline, pixel(14, 79));
		}

		[Fact]
		public void NumChannelsLimitsTheBars()
		{
			var bars = new AudioBars();
			Assert.NotEqual(outline, Draw(bars)(2, 40));
			bars.SetLevels(new[] { 1f, 1f });
			bars.NumChannels = 1;
			var pixel = Draw(bars);
			Assert.Equal(fill, pixel(4, 40));
			Assert.NotEqual(outline, pixel(8, 40));
		}

		[Fact]
		public void SetLevelsRepaints()
		{
			var bars = new AudioBars();
			bars.CreateControl();
			bool invalidated = false;
			bars.Invalidated += (sender, e) => invalidated = true;
			bars.SetLevels(new[] { 1f });
			Assert.True(invalidated);
		}
	}
}
