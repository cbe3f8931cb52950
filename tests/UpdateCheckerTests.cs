/*
 * Runs the whole b4p program on a background thread and drives its main window from the test
 * thread. Every click goes through BeginInvoke so it runs on the program's UI thread. Each test
 * starts with no version file, waits for the first visible CEnhancedForm, and on Dispose closes
 * that form if the program still runs. Helpers find controls by their public name field, poll with
 * a time limit and answer the error dialog. The tests compare files the program saved against the
 * copies in the site folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Xunit;

// Starts the update checker as Main does, against stubs/site.py reached through http_proxy (see the README).
public class UpdateCheckerTests : IDisposable
{
    /// <summary>
    /// The program saves the version file and the zip in this folder.
    /// </summary>
    static readonly string dir = Path.GetDirectoryName(typeof(b4p).Assembly.Location);
    /// <summary>
    /// Climbs four levels up from the build output to reach the served files.
    /// </summary>
    static readonly string site = Path.Combine(dir, "../../../../stubs/site");
    /// <summary>
    /// A background thread cannot keep the test process alive if the program hangs.
    /// </summary>
    readonly Thread program = new Thread(() => new b4p(new string[0])) { IsBackground = true };
    readonly Form form;

    public UpdateCheckerTests()
    {
        // Deleting the file first means each test sees no earlier fetch.
        File.Delete(Path.Combine(dir, "version"));
        program.Start();
        form = Wait(() => Application.OpenForms.OfType<CEnhancedForm>().FirstOrDefault(f => f.Visible));
    }

    public void Dispose()
    {
        if (program.IsAlive)
            form.BeginInvoke(new Action(form.Close));
        // The result is ignored, so a program that does not end within 5 seconds fails no test
        // here.
        program.Join(5000);
    }

    static T Wait<T>(Func<T> find) where T : class
    {
        // There are 100 tries 100 ms apart, about 10 seconds, and then a TimeoutException.
        for (int i = 0; i < 100; i++)
        {
            T found = find();
            if (found != null)
                return found;
            Thread.Sleep(100);
        }
        throw new TimeoutException();
    }

    Control Find(string name)
    {
        // Controls with no public name field give null through ?. and never match. First throws if
        // no control matches.
        return form.Controls.Cast<Control>().First(c => (string)c.GetType().GetField("name")?.GetValue(c) == name);
    }

    Control ProgressBar()
    {
        return form.Controls.OfType<System.Windows.Forms.ProgressBar>().Single();
    }

    IAsyncResult Click(string name)
    {
        // Returns at once, and the click runs later on the UI thread.
        return form.BeginInvoke(new Action(((Button)Find(name)).PerformClick));
    }

    void ClickAndWait(string name)
    {
        // The handle signals when PerformClick returns, so any work the handler does synchronously
        // has finished.
        Assert.True(Click(name).AsyncWaitHandle.WaitOne(10000), "no end to the click on " + name);
    }

    void ErrorDialog(string answer)
    {
        // The dialog is any visible open form other than the main window.
        Form dialog = Wait(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible));
        Button button = Wait(() => dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer));
        string text = (string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
        Assert.Contains("An error occurred on sub __main_downloadfile.", text);
        dialog.BeginInvoke(new Action(button.PerformClick));
        // Waits until the dialog is hidden, and then returns it.
        Wait(() => dialog.Visible ? null : dialog);
    }

    [Fact]
    public void StartShowsTheWindow()
    {
        Assert.Equal("CheckNewPidgeon", form.Text);
        Assert.True(Find("__main_checkb").Visible);
        Assert.Equal("Проверить", Find("__main_checkb").Text);
        Assert.NotEqual("", Find("__main_label1").Text);
        Assert.Equal("Выход", form.Menu.MenuItems[0].Text);
        Assert.False(Find("__main_downb").Visible);
        Assert.False(ProgressBar().Visible);
        // The main window is the only open form.
        Assert.Single(Application.OpenForms);
    }

    [Fact]
    public void CheckFetchesTheVersionFile()
    {
        ClickAndWait("__main_checkb");
        Assert.Equal(File.ReadAllText(Path.Combine(site, "version.js")), File.ReadAllText(Path.Combine(dir, "version")));
        Assert.Equal("Последняя доступная версия: 1.2.", Find("__main_info").Text);
        Assert.Equal("Скачать версию 1.2.", Find("__main_downb").Text);
        Assert.True(Find("__main_downb").Visible);
        Assert.EndsWith("Скачано : " + new FileInfo(Path.Combine(site, "version.js")).Length + " байт", Find("__main_info2").Text);
    }

    [Fact]
    public void DownloadFetchesTheZip()
    {
        // Removes the zip from any earlier run so the comparison checks this run's download.
        File.Delete(Path.Combine(dir, "pigeon1.2..zip"));
        ClickAndWait("__main_checkb");
        ClickAndWait("__main_downb");
        Assert.True(ProgressBar().Visible);
        byte[] served = File.ReadAllBytes(Path.Combine(site, "versions/pigeon.1.2.zip"));
        Assert.Equal(served, File.ReadAllBytes(Path.Combine(dir, "pigeon1.2..zip")));
        Assert.EndsWith("Скачано : " + served.Length + " байт", Find("__main_info2").Text);
    }

    [Fact]
    public void ExitDeletesTheVersionFileAndEnds()
    {
        ClickAndWait("__main_checkb");
        Assert.True(File.Exists(Path.Combine(dir, "version")));
        form.BeginInvoke(new Action(form.Menu.MenuItems[0].PerformClick));
        // The first menu item ends the program thread within 5 seconds, and the version file is
        // gone afterwards.
        Assert.True(program.Join(5000));
        Assert.False(File.Exists(Path.Combine(dir, "version")));
    }

    [Fact]
    public void FailedFetchShowsTheErrorDialog()
    {
        IWebProxy proxy = WebRequest.DefaultWebProxy;
        // Every request goes through a proxy on loopback port 9, so the fetch fails and the error
        // dialog opens.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
        try
        {
            Click("__main_checkb");
            ErrorDialog("Yes");
            // Answering Yes keeps the program and its window running, and answering No below ends
            // the thread.
            Assert.True(program.IsAlive);
            Assert.True(form.Visible);
            Click("__main_checkb");
            ErrorDialog("No");
            Assert.True(program.Join(5000));
        }
        finally
        {
            // DefaultWebProxy is shared by the whole process, so it is restored even when an
            // assertion fails.
            WebRequest.DefaultWebProxy = proxy;
        }
    }

    [Fact]
    public void CutDownloadLeavesTheNextOneWorking()
    {
        // Port 0 lets the system pick a free port, which LocalEndpoint then reports.
        TcpListener cut = new TcpListener(IPAddress.Loopback, 0);
        cut.Start();
        new Thread(() =>
        {
            using (TcpClient client = cut.AcceptTcpClient())
            {
                NetworkStream stream = client.GetStream();
                // Reads the request once and throws it away.
                stream.Read(new byte[4096], 0, 4096);
                // The chunk header 64 is hex for 100 bytes, but only 13 bytes follow before the
                // connection closes, so the body is cut short.
                byte[] answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nTransfer-Encoding: chunked\r\n\r\n64\r\nhttp://pigeon");
                stream.Write(answer, 0, answer.Length);
            }
        }) { IsBackground = true }.Start();
        IWebProxy proxy = WebRequest.DefaultWebProxy;
        WebRequest.DefaultWebProxy = new WebProxy("http://" + cut.LocalEndpoint);
        try
        {
            Click("__main_checkb");
            ErrorDialog("Yes");
        }
        finally
        {
            WebRequest.DefaultWebProxy = proxy;
            cut.Stop();
        }
        // A normal check after the cut one still saves the full version file.
        ClickAndWait("__main_checkb");
        Assert.Equal(File.ReadAllText(Path.Combine(site, "version.js")), File.ReadAllText(Path.Combine(dir, "version")));
    }
}
