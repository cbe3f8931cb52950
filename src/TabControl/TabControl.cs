/*
 * Wraps a Windows Forms tab control in a panel that is placed on the given form or control, and
 * exposes page handling and layout through simple members. The panel carries the position, while
 * the inner tab control sits at offset 1,1 and carries selection and paging. Selection changes are
 * passed on through SelectionChanged, with the wrapper and the event name as the sender.
 */
using System;
using System.Windows.Forms;

namespace TabControl
{
    public class TabControl : IDisposable
    {
        Control frm;
        System.Windows.Forms.TabControl tbc;
        /// <summary>
        /// Sent as the sender of SelectionChanged: element 0 is this wrapper and element 1 is the
        /// event name.
        /// </summary>
        object[] eventObject;
        public event EventHandler SelectionChanged;

        private void tbc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes on the inner control's change with null event arguments, and only when a
            // handler is attached.
            if (SelectionChanged!= null)
                SelectionChanged(eventObject, null);
        }

        public double DLLVersion
        {
            get
            {
                return 1.2;
            }
        }

        Panel pnl = new Panel();
        /// <summary>
        /// Panel and tab control start the same size, but the tab control is offset by 1,1 inside
        /// the panel. The panel is added to the given control last, after the tab control is inside
        /// it.
        /// </summary>
        public TabControl(Control formName, int Left, int Top, int Width, int Height)
        {
            frm = formName;
            pnl = new Panel();
            tbc = new System.Windows.Forms.TabControl();

            pnl.Size = tbc.Size = new System.Drawing.Size(Width, Height);
            pnl.Location = new System.Drawing.Point(Left, Top);
            tbc.Left = 1;
            tbc.Top = 1;
            eventObject = new object[] { this, "SelectionChanged" };
            tbc.SelectedIndexChanged += new EventHandler(tbc_SelectedIndexChanged);

            pnl.Controls.Add(tbc);
            frm.Controls.Add(pnl);
        }

        /// <summary>
        /// Reparents the control onto page PageIndex, so it leaves its previous parent; an
        /// out-of-range index throws.
        /// </summary>
        public void AddControl(Control controlName, int PageIndex, int Left, int Top)
        {
            controlName.Parent = tbc.TabPages[PageIndex];
            controlName.Location = new System.Drawing.Point(Left, Top);
        }

        public void AddTabPage(string Text)
        {
            TabPage tp = new TabPage();
            tp.Text = Text;
            tbc.TabPages.Add(tp);
        }

        public void RemoveTabPage(int PageIndex)
        {
            tbc.TabPages.RemoveAt(PageIndex);
        }

        public int SelectedIndex
        {
            get
            {
                return tbc.SelectedIndex;
            }
            set
            {
                tbc.SelectedIndex = value;
            }
        }

        public void SetColor(int TabPage, System.Drawing.Color Color)
        {
            tbc.TabPages[TabPage].BackColor = Color;
        }

        public void SetText(int TabPage, string Text)
        {
            tbc.TabPages[TabPage].Text = Text;
        }

        public int PageCount()
        {
            return tbc.TabPages.Count;
        }

        public System.Windows.Forms.TabControl ControlRef
        {
            get
            {
                return tbc;
            }
            // Unhooks the old control's event and removes it from the panel before taking the new
            // one, so only the current control raises SelectionChanged. The new control keeps its
            // own size and position.
            set
            {
                tbc.SelectedIndexChanged -= new EventHandler(tbc_SelectedIndexChanged);
                pnl.Controls.Remove(tbc);
                tbc = value;
                tbc.SelectedIndexChanged += new EventHandler(tbc_SelectedIndexChanged);
                pnl.Controls.Add(tbc);
            }
        }

        public void Focus()
        {
            tbc.Focus();
        }

        public void Refresh()
        {
            tbc.Refresh();
        }

        public void BringToFront()
        {
            pnl.BringToFront();
        }

        public int Width
        {
            get
            {
                return pnl.Width;
            }
            // Width and Height resize both panel and tab control together, while Left and Top move
            // only the panel.
            set
            {
                pnl.Width = value;
                tbc.Width = value;
            }
        }

        public int Height
        {
            get
            {
                return pnl.Height;
            }
            set
            {
                pnl.Height = value;
                tbc.Height = value;
            }
        }

        public int Left
        {
            get
            {
                return pnl.Left;
            }
            set
            {
                pnl.Left = value;
            }
        }

        public int Top
        {
            get
            {
                return pnl.Top;
            }
            set
            {
                pnl.Top = value;
            }
        }

        public bool Visible
        {
            get
            {
                return pnl.Visible;
            }
            set
            {
                pnl.Visible = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return tbc.Enabled;
            }
            set
            {
                tbc.Enabled = value;
            }
        }

        /// <summary>
        /// Clears subscribers before disposing so no handler runs against disposed controls.
        /// </summary>
        public void Dispose()
        {
            SelectionChanged = null;
            tbc.Dispose();
            pnl.Dispose();
        }
    }
}
