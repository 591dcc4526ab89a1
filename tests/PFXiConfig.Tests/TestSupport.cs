/*
 * Test helpers that drive the program's WinForms windows from xUnit tests. Ui runs every test body
 * on one STA thread that has a WindowsFormsSynchronizationContext, and pumps messages by hand.
 * Parts reaches private controls and handlers by reflection, and Db rebuilds and queries the
 * PostgreSQL database. App and Dialogs combine these into logins, clicks and dialog answers. A
 * test passes its body to Ui.Run, and inside it Ui.PumpUntil lets queued messages and awaited
 * continuations run until a condition on the controls or the database holds. Anything that touches
 * a control must run inside Ui.Run, because that thread creates the windows.
 */
using System.Configuration;
using System.Diagnostics;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Npgsql;

namespace PFXiConfig.Tests
{
    /// <summary>
    /// Runs the tests' window work on one thread with a WinForms message loop, as the program does,
    /// and pumps messages until a handler's result shows.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Queue of test bodies that the single UI thread takes in order; Run adds one and blocks
        /// until it finishes, so bodies never overlap.
        /// </summary>
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        [DllImport("libc", SetLastError = true)]
        static extern int chmod(string path, int mode);

        /// <summary>Files the desktop was asked to open, through the opener below.</summary>
        public static readonly string Opened = Path.Combine(Path.GetTempPath(), "pfxi-opened.txt");

        /// <summary>
        /// Runs once, before Ui is first used: it installs the recording opener and starts the UI
        /// thread that drains the work queue.
        /// </summary>
        static Ui()
        {
            // A desktop file opener that only notes what it was given, found first on the PATH.
            string bin = Path.Combine(Path.GetTempPath(), "pfxi-opener");
            Directory.CreateDirectory(bin);
            // The script appends its first argument to Opened, so a test can read which path the
            // program handed to the desktop opener.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> " + Opened + "\n");
            chmod(Path.Combine(bin, "xdg-open"), 0x1ED);
            // Putting the folder first on the PATH makes this xdg-open win the lookup over any
            // installed one, for this process and the processes it starts.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            var thread = new Thread(() =>
            {
                // ThrowException lets an exception from a handler propagate to the code that
                // raised the event, so Run's catch sees it instead of a thread-exception dialog.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
                // With this context installed, awaits in the program's handlers resume on this
                // thread, but only when messages are pumped. Nothing here calls Application.Run,
                // so PumpUntil and Pump are what let those continuations proceed.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                // Blocks between tests, and each action runs to completion before the next one is
                // taken.
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            // Background, so a waiting loop never keeps the test process alive; STA, because
            // WinForms windows and dialogs need a single-threaded apartment.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Queues the body for the UI thread and waits for it. An exception from the body is caught
        /// there and rethrown here with its original stack through ExceptionDispatchInfo, so xUnit
        /// reports the real failure on the calling thread. Calling Run from inside a body would
        /// wait forever, because the one UI thread is busy running that body.
        /// </summary>
        public static void Run(Action test)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try { test(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            done.Wait();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>
        /// Checks the condition first, so one that already holds returns at once. Otherwise it runs
        /// pending messages with DoEvents every 10 ms until the condition holds, and throws
        /// TimeoutException after timeoutMs (20 s by default). It must be called on the UI thread,
        /// since DoEvents processes only the calling thread's messages.
        /// </summary>
        public static void PumpUntil(Func<bool> condition, int timeoutMs = 20000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs)
                {
                    throw new TimeoutException("The window did not show the expected result in time");
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Pumps for a fixed time instead of until a condition, for checks that late work added
        /// nothing, such as duplicate rows or list items.
        /// </summary>
        public static void Pump(int ms)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Answers the next modal dialog (a Form other than the ones given) with the action, from a
        /// timer that runs inside the dialog's own message loop.
        /// </summary>
        public static void AnswerNextDialog(Action<Form> answer, params Form[] notThese)
        {
            // A WinForms timer ticks from the thread's message loop, including the loop that
            // ShowDialog runs. It therefore still fires while the click that opened the dialog is
            // blocked, so it must be started before that click.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The dialog is the first open form that is visible, modal and not in notThese;
                // callers pass their own window so it is never picked.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !notThese.Contains(f) && f.Modal);
                if (dialog != null)
                {
                    // The timer is stopped and disposed before answering, so each call answers
                    // exactly one dialog, even when the answer opens another one.
                    timer.Stop();
                    timer.Dispose();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            // Depth-first, each control before its descendants, and lazy: controls are read only
            // as the caller enumerates.
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                {
                    yield return grandChild;
                }
            }
        }
    }

    /// <summary>Reaches the window's own controls and methods, as the designer and the program join them.</summary>
    static class Parts
    {
        /// <summary>
        /// Covers private designer fields and handlers as well as public members.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object owner, string name)
        {
            // Looks the field up on the runtime type of owner. A wrong name makes GetField return
            // null, and the GetValue call then throws NullReferenceException; a wrong T fails the
            // cast.
            return (T)owner.GetType().GetField(name, All).GetValue(owner);
        }

        public static void Set(object owner, string name, object value)
        {
            owner.GetType().GetField(name, All).SetValue(owner, value);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            // Takes the first method with this name and argument count whose parameters each
            // accept the given argument, where null fits any parameter. With no match, First
            // throws InvalidOperationException. Exceptions thrown by the method itself arrive
            // wrapped in TargetInvocationException.
            MethodInfo method = owner.GetType().GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length
                && m.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(fits => fits));
            object result = method.Invoke(owner, args);
            // An async handler returns at its first await. Pumping until the task completes lets
            // its continuations run on this thread; Result is then read by reflection if the
            // task's type has that property, and null is returned otherwise.
            if (result is Task task)
            {
                Ui.PumpUntil(() => task.IsCompleted);
                result = task.GetType().GetProperty("Result")?.GetValue(task);
            }
            return result;
        }

        public static void Enter(object owner, string textBox)
        {
            // Calls the KeyDown handler directly, with the box as sender, as if Enter were pressed
            // in it; focus and real key messages are not involved.
            Call(owner, textBox + "_KeyDown", Get<TextBox>(owner, textBox), new KeyEventArgs(Keys.Enter));
        }

        public static bool KeyAccepted(object owner, string textBox, char key)
        {
            var args = new KeyPressEventArgs(key);
            Call(owner, textBox + "_KeyPress", Get<TextBox>(owner, textBox), args);
            // Returns true when the handler left Handled false, meaning the character would be
            // typed into the box.
            return !args.Handled;
        }
    }

    /// <summary>The test database, loaded from the schema and seed file the program ships.</summary>
    static class Db
    {
        /// <summary>
        /// Climbs from the test output folder, and stops only when a folder holding
        /// src/Data/PortalDb.sql is found.
        /// </summary>
        public static string RepoRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "src", "Data", "PortalDb.sql")))
                {
                    // BaseDirectory ends with a separator, so the trim is needed for the loop to
                    // climb: "/repo/bin/" would give "/repo/bin" back, while "/repo/bin" gives
                    // "/repo".
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                }
                return dir;
            }
        }

        /// <summary>
        /// Read from the Portal_db entry of the configuration file on each use; a missing entry
        /// makes the indexer return null and fails with NullReferenceException.
        /// </summary>
        static string ConnectionString => ConfigurationManager.ConnectionStrings["Portal_db"].ConnectionString;

        public static void Reset()
        {
            // Runs the whole shipped script as one command. The test class constructors call this,
            // and xUnit builds a new class instance for each test, so each test starts from the
            // seed data.
            Execute(File.ReadAllText(Path.Combine(RepoRoot, "src", "Data", "PortalDb.sql")));
        }

        public static void Execute(string sql)
        {
            using (var connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                using (var command = new NpgsqlCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the first column of the first row, with SQL NULL mapped to null. PostgreSQL's
        /// count(*) comes back as a long, so tests compare counts against values such as 1L and 3L.
        /// </summary>
        public static object Scalar(string sql)
        {
            using (var connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                using (var command = new NpgsqlCommand(sql, connection))
                {
                    object value = command.ExecuteScalar();
                    return value is DBNull ? null : value;
                }
            }
        }
    }

    /// <summary>Logs in and opens the main window as Program does.</summary>
    static class App
    {
        public static DialogResult LogIn(LoginForm login, string user, string password)
        {
            // Shown modelessly so this thread keeps control; ShowDialog would block until the form
            // closed.
            login.Show();
            Parts.Get<TextBox>(login, "txtLoginUsername").Text = user;
            Parts.Get<TextBox>(login, "txtLoginPassword").Text = password;
            Parts.Get<Button>(login, "btnLogin").PerformClick();
            // Stops on either outcome: a successful login sets DialogResult to OK, and a refused
            // one writes lblLoginMessage. A wrong password therefore returns promptly with a
            // non-OK result instead of timing out.
            Ui.PumpUntil(() => login.DialogResult == DialogResult.OK || Parts.Get<Label>(login, "lblLoginMessage").Text != "");
            return login.DialogResult;
        }

        public static Form1 OpenMainWindow(string user = "admin")
        {
            using (var login = new LoginForm())
            {
                // The user name is also used as the password, and the assert fails the test if
                // that login is refused.
                Assert.Equal(DialogResult.OK, LogIn(login, user, user));
            }
            var form = new Form1();
            form.Show();
            // A short pump lets work queued by the window's load handlers start before the test
            // uses the window.
            Ui.Pump(100);
            return form;
        }

        public static void Click(Form1 form, string button)
        {
            Button btn = Parts.Get<Button>(form, button);
            // PerformClick does nothing on a hidden or disabled button, so the assert turns such a
            // click into a failure instead of a silent pass.
            Assert.True(btn.Visible && btn.Enabled, button + " cannot be clicked");
            btn.PerformClick();
        }

        public static void Page(Form1 form, string page)
        {
            // Waits, up to the PumpUntil timeout, until the named page is tabMain's selected tab.
            Ui.PumpUntil(() => Parts.Get<TabControl>(form, "tabMain").SelectedTab == Parts.Get<TabPage>(form, page));
        }
    }
}

namespace PFXiConfig.Tests
{
    /// <summary>Answers Mono's file and print dialogs as a user would.</summary>
    static class Dialogs
    {
        public static void Print(Form dialog)
        {
            // Clicks the first button labelled OK, searching depth-first through the dialog.
            Ui.AllControls(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
        }

        public static void SaveAs(Form dialog, string file)
        {
            // The file name box is the first editable control whose type is exactly ComboBox. The
            // exact type check leaves out ComboBox subclasses, and the DropDownList check leaves
            // out fixed lists.
            ComboBox name = Ui.AllControls(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList);
            name.Text = file;
            Ui.AllControls(dialog).OfType<Button>().First(b => b.Text == "Save").PerformClick();
        }
    }
}
