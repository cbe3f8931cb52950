/*
 * Wraps Windows Forms controls for a b4p runtime and binds their events by reflection to subs
 * stored in b4p.htSubs. CEnhancedObject.AddEvents walks every public event of an object and hooks
 * up each event that has a sub named after the control and the event. Each control's AddEvents
 * passes itself and its name field, so name must be set before AddEvents is called. The first form
 * that calls show becomes the program's main form, and closing that form closes the program.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;

namespace Dbasic.EnhancedControls
{
	public interface IEnhancedControl
	{
		void AddRunTimeEvent(string eventName, string subName);
	}

	public class CEnhancedObject
	{
		private b4p b4p;
		public Hashtable htShemotAzamim = new Hashtable();
		public CEnhancedObject(b4p b4p)
		{
			this.b4p = b4p;
		}

		public object GetControlStringOrRef(string module, string name)
		{
			// Keys are built as "__" + module + "_" + name, so module main and name label1 give
			// "__main_label1". A missing key gives null from the Hashtable.
			return b4p.htControls["__" + module + "_" + name];
		}

		public void AddRunTimeEvent(object o, string name, string eventName, string subName)
		{
			// If no event has this name, ei is null and the next line throws.
			EventInfo ei = o.GetType().GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			// Binds the static RunSub with the stored sub as its first argument, so the handler
			// keeps only the (sender, e) part of the event's signature.
			ei.AddEventHandler(o, Delegate.CreateDelegate(ei.EventHandlerType, b4p.htSubs[subName], typeof(CEnhancedObject).GetMethod("RunSub", BindingFlags.NonPublic | BindingFlags.Static)));
		}

		private static void RunSub(Delegate sub, object sender, EventArgs e)
		{
			// The sub must take no parameters, because sender and e are dropped here.
			sub.DynamicInvoke();
		}

		public void AddEvents(object o, string name)
		{
			foreach (EventInfo ei in o.GetType().GetEvents())
			{
				// Button "__main_checkb" with event Click gives "__main_checkb_click", lowercased
				// with the culture in b4p.cul.
				string subName = name + "_" + ei.Name.ToLower(b4p.cul);
				if (b4p.htSubs.Contains(subName))
					AddRunTimeEvent(o, name, ei.Name, subName);
			}
		}
	}

	public class CEnhancedForm : Form
	{
		private b4p b4p;
		public string name;
		public Graphics graphics;
		public CEnhancedForm(b4p b4p)
		{
			this.b4p = b4p;
			// The bitmap takes the form's size at construction, and graphics draws onto that
			// bitmap.
			BackgroundImage = new Bitmap(Width, Height);
			graphics = Graphics.FromImage(BackgroundImage);
		}

		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this, name);
		}

		public void show()
		{
			// The first form is stored as mainForm and shownForm and is not shown here. Later
			// forms are shown right away.
			if (b4p.mainForm == null)
				b4p.mainForm = b4p.shownForm = this;
			else
				Show();
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			// Closing a secondary form closes only that form.
			if (this == b4p.mainForm)
				b4p.CloseProgram();
		}
	}

	public class CEnhancedLabel : Label
	{
		public string name;
		public CEnhancedLabel(b4p b4p)
		{
		}
	}

	public class CEnhancedButton : Button
	{
		private b4p b4p;
		public string name;
		public CEnhancedButton(b4p b4p)
		{
			this.b4p = b4p;
		}

		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this, name);
		}
	}

	public class CEnhancedTextBox : TextBox
	{
		private b4p b4p;
		public string name;
		public CEnhancedTextBox(b4p b4p)
		{
			this.b4p = b4p;
		}

		public bool multiline
		{
			set
			{
				Multiline = value;
			}
		}

		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this, name);
		}
	}

	public class CEnhancedMenu : MenuItem
	{
		private b4p b4p;
		public string name;
		public CEnhancedMenu(b4p b4p)
		{
			this.b4p = b4p;
		}

		public void AddToObject(string formName)
		{
			Form form = (Form)b4p.htControls[formName];
			// The form must be stored under formName, or the cast throws. Its MainMenu is created
			// on the first added item.
			if (form.Menu == null)
				form.Menu = new MainMenu();
			form.Menu.MenuItems.Add(this);
		}

		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this, name);
		}
	}
}
