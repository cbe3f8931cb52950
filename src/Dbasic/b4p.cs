/*
 * Runs a small Windows Forms program that checks for and downloads new versions of another
 * program. Startup builds every control and registers each handler in htSubs, sets globals, then
 * runs __main_app_start and the message loop. The check button downloads a version file into
 * b4pdir and calls __main_parse, which pulls the version number out of the text. The download
 * button then fetches an archive named after that number. The handlers share var__main_temp, the
 * hidden text box and the "_main_c1" slot in htStreams, so a stream must be closed and removed
 * from that slot before another handler adds one.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Collections;
using System.Globalization;
using Dbasic.EnhancedControls;
using Random = System.Random;
using Dbasic;

namespace Dbasic
{
	/// <summary>
	/// Wraps a double so that the multiply operator can stand for raising to a power.
	/// </summary>
	public struct DDouble
	{
		private double d;
		public DDouble(double d)
		{
			this.d = d;
		}
		/// <summary>
		/// a * new DDouble(b) returns Math.Pow(a, b), not a product, so 2 * new DDouble(3) gives 8;
		/// b reaches Math.Pow through the implicit conversion below.
		/// </summary>
		public static double operator *(double a, DDouble b)
		{
			return Math.Pow(a, b);
		}
		
		public static implicit operator double(DDouble m)
		{
			return m.d;
		}
	}


	public class b4p
	{
		private static void Main(string[] args)
		{
			new b4p(args);
		}

		public delegate string del0();
		public delegate string del1(string a);
		public delegate string del2(string a, string b);
		public delegate string del3(string a, string b, string c);

		public CEnhancedForm mainForm;
		public CEnhancedForm shownForm;
		public System.Drawing.Color transColor = System.Drawing.Color.Violet;
		public SolidBrush foreBrush = new SolidBrush(System.Drawing.Color.Violet);
		public CEnhancedObject CEnhancedObject;
		public static CultureInfo cul = new CultureInfo("en-US", false);
		/// <summary>
		/// These fields are declared here but are not assigned anywhere in this class.
		/// </summary>
		public System.Collections.CaseInsensitiveComparer caseNotCompare;
		public System.Collections.Comparer caseCompare;
		public CCompareNumbers numbersCompare;
		public bool quitFlag;
		/// <summary>
		/// Maps each handler name to its delegate, filled by initialize; del0 takes no arguments
		/// and del2 takes two strings.
		/// </summary>
		public Hashtable htSubs = new Hashtable();
		public Hashtable htControls = new Hashtable();
		private Other Other;
		private string[] localVars;
		public ASCIIEncoding ae = new ASCIIEncoding();
		public string sender = "";
		public string dateFormat;
		public string timeFormat;
		public string b4pdir;
		private string cPPC;
		/// <summary>
		/// Open streams keyed by name; CloseProgram closes every one of them before clearing the
		/// table.
		/// </summary>
		public Hashtable htStreams = new Hashtable();
		public System.Threading.Thread tdRunning;
		public Exception lastError;
		private Random rnd = new Random();
		/// <summary>
		/// The steps must run in this order: initialize creates the controls that _globals and
		/// __main_app_start use, and the message loop starts only if shownForm has been set by
		/// then. Any startup exception shows a single message box and the program ends.
		/// </summary>
		public b4p(string[] args)
		{
			try
			{
				CEnhancedObject = new CEnhancedObject(this);
				Other = new Other(this);
				dateFormat = "MM/dd/yyyy";
				timeFormat = "HH:mm";
				tdRunning = System.Threading.Thread.CurrentThread;
				b4pdir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
				cPPC = "true";
				// CodeBase is a URI, so GetDirectoryName leaves a "file:" prefix that is cut off
				// along with leading backslashes. cPPC becomes "false" only when that prefix was
				// there and the platform is not Windows CE.
				if (b4pdir.StartsWith("file:"))
				{
					b4pdir = b4pdir.Remove(0, 5).TrimStart('\\');
					if (System.Environment.OSVersion.Platform != System.PlatformID.WinCE)
						cPPC = "false";
				}
				this.var__main_args = args;
				initialize();
				_globals();
				__main_app_start();
				if (shownForm != null)
					Application.Run(shownForm);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error loading program.\n" + ex.Message, "Basic4ppc", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Controls that implement IEnhancedControl bind the event themselves; anything else is
		/// bound through CEnhancedObject with the control's name.
		/// </summary>
		private void AddRuntimeEvent(string name, string eventName, string subName)
		{
			if (htControls[name] is IEnhancedControl)
				((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName, subName);
			else
				CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName);
		}

		/// <summary>
		/// Treats an empty string and "0" as equal either way round, so CompareEqual("", "0") and
		/// CompareEqual("0", "") are both true. Otherwise it is an ordinal string compare.
		/// </summary>
		public bool CompareEqual(string lSide, string rSide)
		{
			if ((lSide == "" && rSide == "0") || (lSide == "0" && rSide == ""))
				return true;
			return (lSide == rSide);
		}

		/// <summary>
		/// One-sided form: only an empty left side matches a "0" right side, so LCompareEqual("0",
		/// "") is false.
		/// </summary>
		public bool LCompareEqual(string lSide, string rSide)
		{
			if (lSide == "" && rSide == "0")
				return true;
			return (lSide == rSide);
		}

		/// <summary>
		/// Mirror of LCompareEqual: only a "0" left side matches an empty right side.
		/// </summary>
		public bool RCompareEqual(string lSide, string rSide)
		{
			if (lSide == "0" && rSide == "")
				return true;
			return (lSide == rSide);
		}

		/// <summary>
		/// Returns true when the program should stop. That happens at once if quitFlag is already
		/// set, or when the user answers No.
		/// </summary>
		public bool ShowError(Exception ex, string subName)
		{
			Cursor.Current = Cursors.Default;
			if (quitFlag)
				return true;
			// Enabled timers are paused while the dialog is open so they cannot raise more errors,
			// and only those same timers are turned back on if the user continues.
			ArrayList enTimers = new ArrayList();
			foreach (DictionaryEntry d in htControls)
			{
				object o = d.Value;
				if (o is System.Windows.Forms.Timer)
					if (((System.Windows.Forms.Timer)o).Enabled)
					{
						((System.Windows.Forms.Timer)o).Enabled = false;
						enTimers.Add(o);
					}
			}
			if (MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?", "Basic4ppc", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.No)
			{
				quitFlag = true;
				if (mainForm != null)
					mainForm.Close();
				return true;
			}
			foreach (System.Windows.Forms.Timer tim in enTimers)
				tim.Enabled = true;
			return false;
		}

		/// <summary>
		/// Sets quitFlag first so that errors raised during shutdown return early from ShowError.
		/// It then closes streams, closes each form other than mainForm, stops timers and disposes
		/// every disposable control. Dispose errors are swallowed so one failure does not stop
		/// cleanup of the rest.
		/// </summary>
		public void CloseProgram()
		{
			quitFlag = true;
			shownForm = null;
			if (CEnhancedObject.htShemotAzamim != null)
				CEnhancedObject.htShemotAzamim.Clear();
			foreach (DictionaryEntry d in htStreams)
				((IStream)d.Value).Close();
			htStreams.Clear();
			foreach (DictionaryEntry d in htControls)
			{
				object o = d.Value;
				if (o is CEnhancedForm && o != mainForm)
					((CEnhancedForm)d.Value).Close();
				else if (o is System.Windows.Forms.Timer)
					((System.Windows.Forms.Timer)o).Enabled = false;
				try
				{
					if (o != null && o is IDisposable)
						((IDisposable)o).Dispose();
				}
				catch { }
			}
			htControls.Clear();
			GC.Collect();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Resets the shared download buffer and the collected version text to empty values.
		/// </summary>
		private string _globals()
		{
			var__main_buffer = new Byte[0];
			var__main_temp = "";

			return "";
		}

		private string[] var__main_args;
		private CEnhancedForm __main_form1;
		private CEnhancedLabel __main_label1;
		private CEnhancedLabel __main_info2;
		private CEnhancedButton __main_downb;
		private CEnhancedLabel __main_info;
		private CEnhancedTextBox __main_tb;
		private CEnhancedButton __main_checkb;
		private CEnhancedMenu __main_menu1;
		private HTTP.WebResponse __main_response;
		private BinaryFile.BinaryFile __main_writer;
		private HTTP.WebRequest __main_request;
		private ProgressBar.ProgressBar __main_pbar;
		private BinaryFile.BinaryFile __main_reader;
		private string var__main_temp = "";
		private object var__main_buffer;

		/// <summary>
		/// Deletes the saved version file and then ends the program, through the main form if there
		/// is one and directly otherwise.
		/// </summary>
		private string __main_menu1_click()
		{
			try
			{
				System.IO.File.Delete((System.IO.Path.Combine(b4pdir, b4pdir + "\\version")));
				if (mainForm != null)
					mainForm.Close();
				else
					CloseProgram();
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_menu1_click");
				return "";
			}
		}

		/// <summary>
		/// Reads the saved version file, if present, into the hidden text box. It keeps the text
		/// after the archive URL prefix and collects the version characters into var__main_temp,
		/// which it shows on the labels and the download button.
		/// </summary>
		private string __main_parse()
		{
			string rtrnValue;
			string charIndex = "";
			string remainder = "";
			string content = "";
			string line = "";
			string urlPosition = "";
			try
			{
				if ((System.IO.File.Exists(System.IO.Path.Combine(b4pdir, "version")).ToString(cul).ToLower(cul)) == "true")
				{
					htStreams.Add("_main_c1", new CStreamReader(System.IO.Path.Combine(b4pdir, "version"), System.Text.Encoding.ASCII));
					// ReadLine returns null at end of file; the "@eof@" marker turns that into a
					// string the loop can test. The lines are joined without separators.
					line = (((StreamReader)htStreams["_main_c1"]).ReadLine() ?? "@eof@");
					while (!(line == "@eof@"))
					{
						content = content + line;
						line = (((StreamReader)htStreams["_main_c1"]).ReadLine() ?? "@eof@");
					};
					__main_tb.Text = content;
					// The "_main_c1" slot is freed here because __main_downloadfile adds a stream
					// under the same key, and Hashtable.Add would throw on a duplicate.
					if (htStreams.Contains("_main_c1"))
					{
						((StreamReader)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
						GC.Collect();
					}
				}
				// The index is kept as text. If the prefix is missing, IndexOf gives "-1" and the
				// Remove below drops the first 37 characters; if it is found at 10, the first 48
				// are dropped.
				urlPosition = __main_tb.Text.IndexOf("http://pigeon.example/versions/pigeon", 0).ToString(cul);
				remainder = __main_tb.Text.Remove(0, (int)((urlPosition == "" ? 0 : double.Parse(urlPosition, cul)) + 38));
				__main_tb.Text = "";
				__main_tb.Text = remainder;
				charIndex = "0";
				// Examines exactly the first 12 characters, positions 0 to 11. A shorter remainder
				// makes the indexer throw, and the catch reports it through ShowError.
				double lastIndex = 11;
				double counter = double.Parse(charIndex, cul);
				for (; counter <= lastIndex; counter += 1 )
				{
					// Keeps a character only if it is not a letter and is valid in a file name, so
					// digits and dots stay. Because var__main_temp is not cleared here, the caller
					// must reset it first.
					if (char.IsLetter(__main_tb.Text[(int)(charIndex == "" ? 0 : double.Parse(charIndex, cul))].ToString(cul)[0]).ToString(cul).ToLower(cul) == "false"
						&& Array.IndexOf(System.IO.Path.GetInvalidFileNameChars(), __main_tb.Text[(int)(charIndex == "" ? 0 : double.Parse(charIndex, cul))]) < 0)
						var__main_temp = var__main_temp + __main_tb.Text[(int)(charIndex == "" ? 0 : double.Parse(charIndex, cul))].ToString(cul);
					// charIndex tracks counter as text; after the step at counter 0 it becomes
					// "1".
					charIndex = (counter + 1).ToString(cul);
				};
				__main_info.Text = "Последняя доступная версия: " + var__main_temp;
				__main_downb.Text = "Скачать версию " + var__main_temp;
				__main_downb.Visible = bool.Parse("true".ToLower(cul));
				__main_tb.Text = "";
				__main_tb.Text = var__main_temp;
				rtrnValue = "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_parse");
				rtrnValue = "";
			}
			return rtrnValue;
		}

		/// <summary>
		/// Shows the form, hides the download button until a version is known, and creates the
		/// progress bar on form1. The old progress-bar entry is removed first so the Add cannot hit
		/// a duplicate key.
		/// </summary>
		private string __main_app_start()
		{
			try
			{
				__main_form1.show();
				__main_downb.Visible = bool.Parse("false".ToLower(cul));
				htControls.Remove("__main_pbar");
				__main_pbar = new ProgressBar.ProgressBar((Control)CEnhancedObject.GetControlStringOrRef("main", "form1"), 5, 110, 230, 12);
				htControls.Add("__main_pbar", __main_pbar);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_pbar))
					CEnhancedObject.htShemotAzamim.Add(__main_pbar, "__main_pbar");
				__main_pbar.Visible = bool.Parse("false".ToLower(cul));
				__main_label1.Text = "Check New Pidgeon 1.0\r\nАвтор: Selrovel\r\nhttp://author-home.example";
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_app_start");
				return "";
			}
		}

		/// <summary>
		/// Downloads var__main_url into var__main_localfile under b4pdir, reporting the size. It
		/// then calls __main_parse, so every download ends by re-reading the version file. Clearing
		/// var__main_temp first lets parse rebuild it from scratch.
		/// </summary>
		private string __main_downloadfile(string var__main_localfile, string var__main_url)
		{
			string rtrnValue;
			string position = "";
			string bytesRead = "";
			try
			{
				var__main_temp = "";
				// Each object is removed from htControls before being re-added, so repeated
				// downloads replace the entries instead of throwing on duplicate keys.
				htControls.Remove("__main_response");
				__main_response = new HTTP.WebResponse();
				htControls.Add("__main_response", __main_response);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_response))
					CEnhancedObject.htShemotAzamim.Add(__main_response, "__main_response");
				htControls.Remove("__main_request");
				__main_request = new HTTP.WebRequest(var__main_url);
				htControls.Add("__main_request", __main_request);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_request))
					CEnhancedObject.htShemotAzamim.Add(__main_request, "__main_request");
				__main_response.Value = __main_request.GetResponse();
				// A ContentLength of -1 means the length is unknown. The progress maximum and size
				// label are then left unchanged, and the loop below does not run because its end
				// is -2.
				if (__main_response.ContentLength.ToString(cul) != (-1d).ToString(cul))
					__main_pbar.Maximum = (int)__main_response.ContentLength;
				position = "0";
				double lastPosition = __main_response.ContentLength - 1;
				double counter = double.Parse(position, cul);
				// Steps the progress value through 0 to ContentLength-1 before any body bytes are
				// read.
				for (; counter <= lastPosition; counter += 1 )
				{
					__main_pbar.Value = (int)(position == "" ? 0 : double.Parse(position, cul));
					position = (counter + 1).ToString(cul);
				};
				if (__main_response.ContentLength.ToString(cul) != (-1d).ToString(cul))
					__main_info2.Text = "Загрузка завершена " + "\r\n" + "Скачано : " + __main_response.ContentLength.ToString(cul) + " байт";
				htControls.Remove("__main_reader");
				__main_reader = new BinaryFile.BinaryFile(__main_response.GetStream(), bool.Parse("true".ToLower(cul)));
				htControls.Add("__main_reader", __main_reader);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_reader))
					CEnhancedObject.htShemotAzamim.Add(__main_reader, "__main_reader");
				// FileMode.Create truncates any existing file. The file goes in the "_main_c1"
				// slot that __main_parse reads from, so it is closed and removed below before
				// __main_parse is called.
				htStreams.Add("_main_c1", new CStreamRandom(System.IO.Path.Combine(b4pdir, var__main_localfile), System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite));
				htControls.Remove("__main_writer");
				__main_writer = new BinaryFile.BinaryFile(((System.IO.Stream)htStreams["_main_c1"]), bool.Parse("true".ToLower(cul)));
				htControls.Add("__main_writer", __main_writer);
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_writer))
					CEnhancedObject.htShemotAzamim.Add(__main_writer, "__main_writer");
				var__main_buffer = new byte[4096];
				// Copies in 4096-byte blocks, writing only the count read each time, until
				// ReadBytes returns 0.
				bytesRead = __main_reader.ReadBytes(((byte[])(var__main_buffer)), 4096).ToString(cul);
				while ((bytesRead == "" ? 0 : double.Parse(bytesRead, cul)) > 0)
				{
					__main_writer.WriteBytes(((byte[])(var__main_buffer)), 0, (int)(bytesRead == "" ? 0 : double.Parse(bytesRead, cul)));
					bytesRead = __main_reader.ReadBytes(((byte[])(var__main_buffer)), 4096).ToString(cul);
				}
				if (htStreams.Contains("_main_c1"))
				{
					((System.IO.Stream)htStreams["_main_c1"]).Close();
					htStreams.Remove("_main_c1");
					GC.Collect();
				}
				__main_response.Close();
				__main_parse();
				rtrnValue = "";
			}
			catch (Exception ex)
			{
				// Frees the stream slot and the response on failure, so a later download or parse
				// can add "_main_c1" again.
				if (htStreams.Contains("_main_c1"))
				{
					((System.IO.Stream)htStreams["_main_c1"]).Close();
					htStreams.Remove("_main_c1");
				}
				if (__main_response.Value != null)
					__main_response.Close();
				ShowError(ex, "__main_downloadfile");
				rtrnValue = "";

			}
			return rtrnValue;
		}

		/// <summary>
		/// Saves the remote version file as "version" in b4pdir. Path.Combine returns the second
		/// argument unchanged when it is rooted, so the full path passed here is used as is.
		/// </summary>
		private string __main_checkb_click()
		{
			string url = "";
			try
			{
				url = "http://pigeon.example/version.js";
				__main_downloadfile(b4pdir + "\\version", url);
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_checkb_click");
				return "";
			}
		}

		/// <summary>
		/// The file name and URL are built from var__main_temp before the call, which clears that
		/// field as it starts.
		/// </summary>
		private string __main_downb_click()
		{
			try
			{
				__main_pbar.Visible = bool.Parse("true".ToLower(cul));
				__main_downloadfile(b4pdir + "\\pigeon" + var__main_temp + ".zip", ("http://pigeon.example/versions/pigeon." + var__main_temp + "zip"));
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_downb_click");
				return "";
			}
		}

		/// <summary>
		/// Registers each handler by name, then builds the form, labels, buttons, hidden text box
		/// and menu. Each control is added to its form and to htControls under the same name as its
		/// name field.
		/// </summary>
		private void initialize()
		{
			htSubs.Add("__main_downb_click", new del0(__main_downb_click));
			htSubs.Add("__main_checkb_click", new del0(__main_checkb_click));
			htSubs.Add("__main_downloadfile", new del2(__main_downloadfile));
			htSubs.Add("__main_app_start", new del0(__main_app_start));
			htSubs.Add("__main_parse", new del0(__main_parse));
			htSubs.Add("__main_menu1_click", new del0(__main_menu1_click));
			__main_form1 = new CEnhancedForm(this);
			__main_form1.name = "__main_form1";
			__main_form1.Text = "CheckNewPidgeon";
			__main_form1.BackColor = System.Drawing.Color.FromArgb(-2302756);
			__main_form1.graphics.FillRectangle(new SolidBrush(__main_form1.BackColor), 0, 0, __main_form1.Width, __main_form1.Height);
			__main_form1.AddEvents();
			htControls.Add("__main_form1", __main_form1);
			__main_label1 = new CEnhancedLabel(this);
			__main_label1.name = "__main_label1";
			__main_label1.Left = 10;
			__main_label1.Top = 210;
			__main_label1.Width = 220;
			__main_label1.Height = 50;
			__main_label1.Text = "";
			__main_label1.BackColor = System.Drawing.Color.FromArgb(-2302756);
			__main_label1.ForeColor = System.Drawing.Color.FromArgb(-16777216);
			__main_label1.Enabled = true;
			__main_label1.Visible = true;
			__main_label1.Font = new System.Drawing.Font(__main_label1.Font.Name, 9f, __main_label1.Font.Style);
			__main_form1.Controls.Add(__main_label1);
			htControls.Add("__main_label1", __main_label1);
			__main_info2 = new CEnhancedLabel(this);
			__main_info2.name = "__main_info2";
			__main_info2.Left = 5;
			__main_info2.Top = 130;
			__main_info2.Width = 230;
			__main_info2.Height = 35;
			__main_info2.Text = "";
			__main_info2.BackColor = System.Drawing.Color.FromArgb(-2302756);
			__main_info2.ForeColor = System.Drawing.Color.FromArgb(-16777216);
			__main_info2.Enabled = true;
			__main_info2.Visible = true;
			__main_info2.Font = new System.Drawing.Font(__main_info2.Font.Name, 9f, __main_info2.Font.Style);
			__main_form1.Controls.Add(__main_info2);
			htControls.Add("__main_info2", __main_info2);
			__main_downb = new CEnhancedButton(this);
			__main_downb.name = "__main_downb";
			__main_downb.Left = 5;
			__main_downb.Top = 80;
			__main_downb.Width = 230;
			__main_downb.Height = 23;
			__main_downb.Text = "Button1";
			__main_downb.BackColor = System.Drawing.Color.FromArgb(-2830136);
			__main_downb.ForeColor = System.Drawing.Color.FromArgb(-16777216);
			__main_downb.Enabled = true;
			__main_downb.Visible = true;
			__main_downb.Font = new System.Drawing.Font(__main_downb.Font.Name, 9f, __main_downb.Font.Style);
			__main_downb.AddEvents();
			__main_form1.Controls.Add(__main_downb);
			htControls.Add("__main_downb", __main_downb);
			__main_info = new CEnhancedLabel(this);
			__main_info.name = "__main_info";
			__main_info.Left = 5;
			__main_info.Top = 30;
			__main_info.Width = 230;
			__main_info.Height = 45;
			__main_info.Text = "";
			__main_info.BackColor = System.Drawing.Color.FromArgb(-2302756);
			__main_info.ForeColor = System.Drawing.Color.FromArgb(-16777216);
			__main_info.Enabled = true;
			__main_info.Visible = true;
			__main_info.Font = new System.Drawing.Font(__main_info.Font.Name, 9f, __main_info.Font.Style);
			__main_form1.Controls.Add(__main_info);
			htControls.Add("__main_info", __main_info);
			__main_tb = new CEnhancedTextBox(this);
			__main_tb.name = "__main_tb";
			__main_tb.Left = 190;
			__main_tb.Top = 190;
			__main_tb.Width = 40;
			__main_tb.Height = 30;
			__main_tb.Text = "TextBox1";
			__main_tb.BackColor = System.Drawing.Color.FromArgb(-1);
			__main_tb.ForeColor = System.Drawing.Color.FromArgb(-16777216);
			__main_tb.Enabled = true;
			// The text box stays hidden; it only holds the version text between steps of
			// __main_parse.
			__main_tb.Visible = false;
			__main_tb.Font = new System.Drawing.Font(__main_tb.Font.Name, 9f, __main_tb.Font.Style);
			__main_tb.multiline = true;
			__main_tb.AddEvents();
			__main_form1.Controls.Add(__main_tb);
			htControls.Add("__main_tb", __main_tb);
			__main_checkb = new CEnhancedButton(this);
			__main_checkb.name = "__main_checkb";
			__main_checkb.Left = 5;
			__main_checkb.Top = 5;
			__main_checkb.Width = 230;
			__main_checkb.Height = 20;
			__main_checkb.Text = "Проверить";
			__main_checkb.BackColor = System.Drawing.Color.FromArgb(-2830136);
			__main_checkb.ForeColor = System.Drawing.Color.FromArgb(-16777216);
			__main_checkb.Enabled = true;
			__main_checkb.Visible = true;
			__main_checkb.Font = new System.Drawing.Font(__main_checkb.Font.Name, 9f, __main_checkb.Font.Style);
			__main_checkb.AddEvents();
			__main_form1.Controls.Add(__main_checkb);
			htControls.Add("__main_checkb", __main_checkb);
			__main_menu1 = new CEnhancedMenu(this);
			__main_menu1.name = "__main_menu1";
			__main_menu1.Text = "Выход";
			__main_menu1.Enabled = true;
			__main_menu1.Checked = false;
			__main_menu1.AddToObject("__main_form1");
			__main_menu1.AddEvents();
			htControls.Add("__main_menu1", __main_menu1);
		}
	}
}
