/*
 * Tests the TabControl wrapper on a shown Form. The constructor adds a single container at
 * form.Controls[0] with the given bounds, and that container holds the inner Windows Forms control
 * that ControlRef exposes. Each test gets a fresh form, which is disposed afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

// The TabControl library as a host program uses it, on a real Form.
public class TabControlTests : IDisposable
{
    readonly Form form = new Form();
    readonly TabControl.TabControl tabs;

    public TabControlTests()
    {
        tabs = new TabControl.TabControl(form, 10, 20, 200, 100);
        form.Show();
    }

    public void Dispose()
    {
        form.Dispose();
    }

    [Fact]
    public void PlacesMovesHidesAndDisposes()
    {
        Control panel = form.Controls[0];
        // The bounds go to the container, and size changes are mirrored onto the inner tab
        // control.
        Assert.Equal(new Rectangle(10, 20, 200, 100), panel.Bounds);
        Assert.Same(panel, tabs.ControlRef.Parent);
        tabs.Left = 30;
        tabs.Top = 40;
        tabs.Width = 150;
        tabs.Height = 80;
        Assert.Equal(new Rectangle(30, 40, 150, 80), panel.Bounds);
        Assert.Equal(new Size(150, 80), tabs.ControlRef.Size);
        tabs.Visible = false;
        tabs.Enabled = false;
        Assert.False(panel.Visible);
        Assert.False(tabs.ControlRef.Enabled);
        tabs.Dispose();
        Assert.True(tabs.ControlRef.IsDisposed);
        // Dispose disposes the inner control and also takes the container off the form.
        Assert.Empty(form.Controls);
    }

    [Fact]
    public void AddsRemovesAndFillsPages()
    {
        tabs.AddTabPage("One");
        tabs.AddTabPage("Two");
        tabs.SetText(1, "Second");
        tabs.SetColor(1, Color.Red);
        Button button = new Button();
        tabs.AddControl(button, 1, 5, 6);
        Assert.Equal(2, tabs.PageCount());
        TabPage page = tabs.ControlRef.TabPages[1];
        Assert.Equal("Second", page.Text);
        Assert.Equal(Color.Red, page.BackColor);
        Assert.Same(page, button.Parent);
        Assert.Equal(new Point(5, 6), button.Location);
        tabs.RemoveTabPage(0);
        Assert.Equal(1, tabs.PageCount());
        // Removing page 0 shifts the old page 1 down to index 0.
        Assert.Same(page, tabs.ControlRef.TabPages[0]);
    }

    [Fact]
    public void SelectingAPageRaisesSelectionChanged()
    {
        tabs.AddTabPage("One");
        tabs.AddTabPage("Two");
        object sender = null;
        tabs.SelectionChanged += (s, e) => sender = s;
        tabs.SelectedIndex = 1;
        Assert.Equal(1, tabs.SelectedIndex);
        // The sender is an object array holding the wrapper and the event name, not the wrapper
        // itself.
        Assert.Equal(new object[] { tabs, "SelectionChanged" }, (object[])sender);

        System.Windows.Forms.TabControl assigned = new System.Windows.Forms.TabControl();
        assigned.TabPages.Add("One");
        assigned.TabPages.Add("Two");
        // Assigning ControlRef puts the new control inside the same container in place of the old
        // one. The container still has one child, and selection events now come from the new
        // control.
        tabs.ControlRef = assigned;
        Assert.Same(form.Controls[0], assigned.Parent);
        Assert.Single(form.Controls[0].Controls);
        sender = null;
        tabs.SelectedIndex = 1;
        Assert.NotNull(sender);
    }
}
