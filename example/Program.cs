using System.Linq;
using System.Windows.Forms;

namespace Controls
{
	/// <summary>
	/// Example host: a Form showing the levels given on the command line
	/// </summary>
	static class Program
	{
		static void Main(string[] args)
		{
			var bars = new AudioBars { Dock = DockStyle.Fill };
			var form = new Form();
			form.Controls.Add(bars);
			form.Shown += (sender, e) => bars.SetLevels(args.Select(float.Parse).ToArray());
			Application.Run(form);
		}
	}
}
