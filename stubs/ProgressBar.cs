// Stand-in for the outside ProgressBar library that b4p.cs calls: a Windows Forms ProgressBar on the given form.
using System.Windows.Forms;

namespace ProgressBar
{
    public class ProgressBar
    {
        System.Windows.Forms.ProgressBar pb;

        public ProgressBar(Control formName, int Left, int Top, int Width, int Height)
        {
            pb = new System.Windows.Forms.ProgressBar();
            pb.Location = new System.Drawing.Point(Left, Top);
            pb.Size = new System.Drawing.Size(Width, Height);
            formName.Controls.Add(pb);
        }

        public int Maximum
        {
            set
            {
                pb.Maximum = value;
            }
        }

        public int Value
        {
            set
            {
                pb.Value = value;
            }
        }

        public bool Visible
        {
            set
            {
                pb.Visible = value;
            }
        }
    }
}
