// A short example of the TabControl library: two pages on a form, a button on the second,
// and a label that shows the selected page when SelectionChanged fires.
using System.Drawing;
using System.Windows.Forms;

namespace TabControlExample
{
    static class Program
    {
        static void Main()
        {
            Form form = new Form();
            form.Text = "TabControl example";
            Label selected = new Label();
            selected.SetBounds(10, 170, 260, 20);
            form.Controls.Add(selected);

            TabControl.TabControl tabs = new TabControl.TabControl(form, 10, 10, 260, 150);
            tabs.AddTabPage("First");
            tabs.AddTabPage("Second");
            Button button = new Button();
            button.Text = "Page two";
            tabs.AddControl(button, 1, 20, 20);
            tabs.SetText(0, "Start");
            tabs.SetColor(1, Color.LightYellow);
            tabs.SelectionChanged += delegate { selected.Text = "Selected page: " + tabs.SelectedIndex; };

            Application.Run(form);
        }
    }
}
