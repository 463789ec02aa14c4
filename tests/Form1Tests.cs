/*
 * Exercises Form1 and ClassConfig through reflection: Field reads private fields by name, Call
 * invokes private handlers, and WhenOpen answers the dialogs those handlers open by polling with a
 * WinForms timer. Each test instance snapshots the configuration file in its initializer and
 * writes it back in Dispose, so saved settings do not leak into the next test. Tests run one at a
 * time because they share that file, the cursor and the open-forms list.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Calendario;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives Form1 and ClassConfig as Form1.Main joins them, under Xvfb. The settings come from this
// project's App.config, which Mono reads once; a test that writes the file restores it.
public class Form1Tests : IDisposable
{
	/// <summary>
	/// Same file ClassConfig.write produces; later tests read it back to check what was saved.
	/// </summary>
	static readonly string configPath = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
	readonly string original = File.ReadAllText(configPath);

	public void Dispose()
	{
		SetConfig(original);
	}

	static void SetConfig(string xml)
	{
		File.WriteAllText(configPath, xml);
	}

	/// <summary>
	/// Finds a non-public instance method by name and invokes it; handlers get null sender and
	/// args, and a misspelled name makes GetMethod return null and the call throw.
	/// </summary>
	static object Call(object o, string name, params object[] args)
	{
		return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
	}

	/// <summary>
	/// Value-type fields such as DateTime and bool come back as copies, which is why tests that
	/// change currentDate call SetValue directly.
	/// </summary>
	static T Field<T>(object o, string name)
	{
		return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
	}

	// Starts Form1 the way Application.Run does: showing it runs Form1_Load.
	static Form1 Start()
	{
		Form1 f = new Form1();
		f.Show();
		return f;
	}

	// Runs act on each open form that match accepts, from inside the modal loop of the calls made
	// until the returned timer is disposed.
	static System.Windows.Forms.Timer WhenOpen(Func<Form, bool> match, Action<Form> act)
	{
		// A WinForms timer ticks only while messages are pumped, so act runs inside the modal loop
		// of a dialog or message box the code under test opens, and keeps firing until disposed.
		System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
		t.Interval = 200;
		t.Tick += delegate {
			foreach (Form f in Application.OpenForms) {
				if (match(f)) {
					act(f);
					return;
				}
			}
		};
		t.Start();
		return t;
	}

	[Fact]
	public void StartReadsSettingsStaysHiddenAndSetsTodaysIcon()
	{
		using (Form1 f = Start()) {
			Assert.False(f.Visible);
			Assert.Equal("Casa", Field<MenuItem>(f, "menuHome").Text);
			Assert.Equal("casa.sh", Field<string>(f, "homeLink"));
			Assert.Equal("Cerca nel web", Field<MenuItem>(f, "menuSearch").Text);
			Assert.False(Field<bool>(f, "showOnMouseOver"));
			Assert.NotNull(Field<NotifyIcon>(f, "notifyIcon1").Icon);
			Assert.NotEqual("", Field<Label>(f, "lblZodiac").Text);
			Assert.Equal(DateTime.Today, Field<DateTime>(f, "currentDate"));
		}
	}

	[Fact]
	public void CalendarOpensInNearestCornerAndStaysWhileCursorIsNearWhereItOpened()
	{
		using (Form1 f = Start()) {
			Screen s = Screen.PrimaryScreen;
			// At 300 px from the right edge and 200 px above the middle, the top-right corner is
			// nearest, so the window is expected flush with the working area's top and right,
			// clear of the cursor.
			Point open = new Point(s.Bounds.Width - 300, s.Bounds.Height / 2 - 200);
			Cursor.Position = open;
			Call(f, "notifyIcon1_Click", null, null);
			Assert.True(f.Visible);
			Assert.Equal(new Point(s.WorkingArea.Right - f.Width, s.WorkingArea.Top), f.Location);
			Assert.False(f.Bounds.Contains(open));

			Cursor.Position = new Point(open.X + 10, open.Y - 10);
			Call(f, "timer1_Tick", null, null);
			Assert.True(f.Visible);

			// A 10 px move keeps the window open; 200 px on both axes hides it on the next timer
			// tick.
			Cursor.Position = new Point(open.X - 200, open.Y + 200);
			Call(f, "timer1_Tick", null, null);
			Assert.False(f.Visible);
		}
	}

	[Fact]
	public void YearlyHolidayOfAnyYearGetsTheHolidayIcon()
	{
		using (Form1 f = Start()) {
			DateTime today = DateTime.Today;
			// Only month and day must match for an annual date; 2004 is a leap year, so this
			// builds even on February 29.
			Field<MonthCalendar>(f, "monthCalendar1").AnnuallyBoldedDates = new DateTime[] { new DateTime(2004, today.Month, today.Day) };
			Bitmap red = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(red)) {
				g.Clear(Color.Red);
			}
			// The holiday list is indexed by day of month; a solid red image there makes the
			// icon's centre pixel show which list setIcon used.
			Field<ImageList>(f, "imgListHolyday").Images[today.Day] = red;
			f.GetType().GetField("currentDate", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, DateTime.MinValue);
			Call(f, "setIcon");
			Assert.Equal(Color.Red.ToArgb(), Field<NotifyIcon>(f, "notifyIcon1").Icon.ToBitmap().GetPixel(8, 8).ToArgb());
		}
	}

	[Fact]
	public void MenuStartsTheConfiguredProgramOrSaysItIsNotFound()
	{
		string script = "/tmp/calendario-test-ran.sh";
		string marker = script + ".out";
		File.Delete(marker);
		File.WriteAllText(script, "#!/bin/sh\necho ran > " + marker + "\n");
		System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
		int errors = 0;
		using (Form1 f = Start())
		using (WhenOpen(x => x.Text == "Calendario", x => { errors++; x.Close(); })) {
			Call(f, "menuCalculator_Click", null, null);
			// The script runs as a separate process, so the marker is polled for up to 50 × 100 ms
			// = 5 s.
			for (int i = 0; i < 50 && !File.Exists(marker); i++) {
				Thread.Sleep(100);
			}
			Assert.True(File.Exists(marker));
			Assert.Equal(0, errors);
			// The mail link is expected not to resolve; the error box's modal loop lets WhenOpen
			// close it, so the count is already 1 when the call returns.
			Call(f, "menuMail_Click", null, null);
			Assert.Equal(1, errors);
		}
		File.Delete(script);
	}

	[Fact]
	public void ConfiguraOkSavesToTheFileAndMenuCancelChangesNothing()
	{
		using (Form1 f = Start()) {
			using (WhenOpen(x => x is FormConfig, x => {
				foreach (Control c in x.Controls) {
					if ("home.text".Equals(c.Tag)) {
						c.Text = "Nuova casa";
					}
					if (c is CheckBox) {
						((CheckBox)c).Checked = false;
					}
				}
				// PerformClick on the accept button runs the OK handler, which saves, and its
				// DialogResult closes the dialog so menuConfig_Click can return.
				x.AcceptButton.PerformClick();
			})) {
				Call(f, "menuConfig_Click", null, null);
			}
			Assert.Equal("Nuova casa", Field<MenuItem>(f, "menuHome").Text);
			Assert.False(Field<bool>(f, "showOnMouseOver"));
			string saved = File.ReadAllText(configPath);
			Assert.Contains("<add key=\"home.text\" value=\"Nuova casa\" />", saved);
			Assert.Contains("<add key=\"showOnMouseOver\" value=\"no\" />", saved);

			using (WhenOpen(x => x is FormConfig, x => {
				foreach (Control c in x.Controls) {
					c.Text = "cambiato";
				}
				x.CancelButton.PerformClick();
			})) {
				Call(f, "menuConfig_Click", null, null);
			}
			Assert.Equal("Nuova casa", Field<MenuItem>(f, "menuHome").Text);
			Assert.Equal(saved, File.ReadAllText(configPath));
		}
	}

	[Fact]
	public void DayChangeUpdatesTheDayAndWaitsUntilJustAfterMidnight()
	{
		using (Form1 f = Start()) {
			f.GetType().GetField("currentDate", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, DateTime.Today.AddDays(-1));
			Field<Label>(f, "lblZodiac").Text = "";
			Call(f, "timerChangeDay_Tick", null, null);
			Assert.Equal(DateTime.Today, Field<DateTime>(f, "currentDate"));
			Assert.NotEqual("", Field<Label>(f, "lblZodiac").Text);
			// Example: at 23:00 the expected interval is 3,600,000 + 800 = 3,600,800 ms; the 5 s
			// margin absorbs the time between the tick and this line.
			double expected = (DateTime.Today.AddDays(1) - DateTime.Now).TotalMilliseconds + 800;
			Assert.InRange(Field<System.Windows.Forms.Timer>(f, "timerChangeDay").Interval, expected - 5000, expected + 5000);
		}
	}

	[Theory]
	[InlineData(3, 20, "Pesci")]
	[InlineData(3, 21, "Ariete")]
	[InlineData(12, 21, "Sagittario")]
	[InlineData(12, 22, "Capricorno")]
	[InlineData(1, 21, "Capricorno")]
	[InlineData(1, 22, "Acquario")]
	[InlineData(2, 19, "Acquario")]
	[InlineData(2, 20, "Pesci")]
	public void ZodiacSignChangesOnItsFirstDay(int month, int day, string sign)
	{
		using (Form1 f = new Form1()) {
			Call(f, "setZodiac", new DateTime(2026, month, day));
			// Each pair sits on both sides of a sign's first day, including the Capricorno span
			// across the new year.
			Assert.StartsWith(sign + " ", Field<Label>(f, "lblZodiac").Text);
		}
	}

	[Theory]
	[InlineData(550, false)]
	[InlineData(551, true)]
	[InlineData(2199, true)]
	[InlineData(2200, false)]
	public void MoonPictureOnlyForYears551To2199(int year, bool shown)
	{
		using (Form1 f = new Form1()) {
			Call(f, "setMoon", new DateTime(year, 6, 15));
			// 550 and 2200 lie just outside the shown range, 551 and 2199 on its edges.
			Assert.Equal(shown, Field<PictureBox>(f, "picMoon").Image != null);
		}
	}

	[Fact]
	public void WriteAddsSectionAndEntriesUpdatesThemAndNeverWritesDocumentLink()
	{
		File.Delete(configPath);
		new ClassConfig().write();
		Assert.Contains("<add key=\"home.text\"", File.ReadAllText(configPath));
		SetConfig("<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration></configuration>");
		ClassConfig cfg = new ClassConfig();
		Assert.Equal("", cfg.getKey("unknown.key"));
		cfg.setKey("document.link", "/tmp");
		cfg.setKey("home.text", "Uno");
		cfg.write();
		cfg.setKey("home.text", "Due");
		cfg.write();
		XmlDocument x = new XmlDocument();
		x.Load(configPath);
		Assert.Equal(1, x.SelectNodes("/configuration/appSettings/add[@key='home.text']").Count);
		Assert.Equal("Due", x.SelectSingleNode("/configuration/appSettings/add[@key='home.text']/@value").Value);
		// mail.link was never set here yet is expected in the file, while document.link is left
		// out even though setKey was called with it.
		Assert.NotNull(x.SelectSingleNode("/configuration/appSettings/add[@key='mail.link']"));
		Assert.Null(x.SelectSingleNode("//add[@key='document.link']"));
	}
}
