/*
 * Base class for the UI tests. Before each test it recreates an empty working directory, starts
 * the database server as a dotnet process on the demo data, and starts a 50 ms WinForms timer that
 * watches the open forms. The timer records each message box text in Poruke, closes the box with
 * Odgovor, and hands each new modal form to UDijalogu once. The timer only fires while a message
 * loop runs, which a modal dialog's own loop or Cekaj's DoEvents provides. Teardown disposes the
 * timer and every open form, drops pooled connections and kills the server, and the other helpers
 * reach private members by reflection, run SQL, read grid columns and log in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

[assembly: Apartment(ApartmentState.STA)]

namespace WelviLio.Tests
{
    // Starts the SQL Server stand-in on fresh demo data for each test, answers message boxes and reaches the forms' own members.
    public abstract class Okolina
    {
        /// <summary>
        /// Five levels up from the test output directory, where stubs, db and run/mail are looked
        /// up.
        /// </summary>
        protected static readonly string Korijen = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "../../../../.."));
        /// <summary>
        /// Static, but replaced in each setup and killed in each teardown, so one server runs per
        /// test.
        /// </summary>
        static Process server;
        /// <summary>
        /// Message box texts, in the order the timer saw them.
        /// </summary>
        protected readonly List<string> Poruke = new List<string>();
        /// <summary>
        /// The answer given to every message box.
        /// </summary>
        protected DialogResult Odgovor = DialogResult.Yes;
        // Called once for each dialog window (Nova, Kupci, Asortiman, Promet) that opens; it acts in it and closes it.
        protected Action<Form> UDijalogu;
        /// <summary>
        /// Remembers the modal forms already handed to UDijalogu, so a form still open on the next
        /// tick is not handled again.
        /// </summary>
        readonly HashSet<Form> vidjeni = new HashSet<Form>();
        System.Windows.Forms.Timer timer;

        [SetUp]
        public void PokreniServer()
        {
            Poruke.Clear();
            vidjeni.Clear();
            UDijalogu = f => f.Close();
            Odgovor = DialogResult.Yes;
            // a control touched from a worker thread fails, as under a debugger on Windows
            Control.CheckForIllegalCrossThreadCalls = true;
            string podaci = Path.Combine(Path.GetTempPath(), "welvilio-test");
            // Deleting first gives each test an empty working directory, and the relative paths
            // used during the test resolve here.
            if (Directory.Exists(podaci)) Directory.Delete(podaci, true);
            Directory.CreateDirectory(Path.Combine(podaci, "C:"));
            Environment.CurrentDirectory = podaci;
            string argumenti = string.Format("\"{0}/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll\" data \"{0}/db\" \"{0}/stubs/SqlServer/demo\"", Korijen);
            server = Process.Start(new ProcessStartInfo("dotnet", argumenti) { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server writes its first line, which is taken as the sign that it
            // accepts connections.
            server.StandardOutput.ReadLine();
            timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // ToList copies the forms first, because closing a box changes
                // Application.OpenForms while it is walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // The box's text is read from a private field of its form by reflection.
                    Poruke.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    // Setting DialogResult on a modal form ends its loop, so the call that showed
                    // the box returns this value.
                    f.DialogResult = Odgovor;
                }
                // vidjeni.Add is true only the first time a form is seen, so each modal form is
                // picked once.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name != "MessageBoxForm" && vidjeni.Add(f)).ToList())
                {
                    UDijalogu(f);
                }
            };
            timer.Start();
        }

        [TearDown]
        public void ZaustaviServer()
        {
            timer.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            // Pooled connections would still point at the killed server, and clearing them keeps
            // the next test from reusing them.
            SqlConnection.ClearAllPools();
            server.Kill();
            server.WaitForExit();
        }

        /// <summary>
        /// Reads a field by name whatever its access; a wrong name makes GetField return null and
        /// the call throw.
        /// </summary>
        protected static T Polje<T>(object o, string ime)
        {
            return (T)o.GetType().GetField(ime, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Invokes a method by name whatever its access, with args passed straight through, so
        /// their count must match the parameters.
        /// </summary>
        protected static void Pozovi(object o, string ime, params object[] args)
        {
            o.GetType().GetMethod(ime, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Polls for up to 20 seconds, pumping events so the timer and posted work can run, then
        /// asserts the condition with the message "isteklo vrijeme".
        /// </summary>
        protected static void Cekaj(Func<bool> uvjet)
        {
            var sat = Stopwatch.StartNew();
            while (!uvjet() && sat.Elapsed.TotalSeconds < 20)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.That(uvjet(), Is.True, "isteklo vrijeme");
        }

        /// <summary>
        /// Uses a fresh connection per call, which Fill opens and closes; a statement with no
        /// result, such as alter table, comes back as an empty table.
        /// </summary>
        protected static DataTable Upit(string baza, string sql)
        {
            using (var kon = new SqlConnection("user id=sa;password=x;server=(local);database=" + baza))
            {
                var t = new DataTable();
                new SqlDataAdapter(sql, kon).Fill(t);
                return t;
            }
        }

        /// <summary>
        /// Values keep their types, so numbers compare as numbers, as 18 does in NovaTests.
        /// </summary>
        protected static object[] Stupac(DataGridView dg, int stupac)
        {
            return dg.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[stupac].Value).ToArray();
        }

        // Logs in the way a salesperson does: the login window, "Ažuriraj bazu", then "Narudžbe".
        protected Narudzbe Prijavi()
        {
            var prijava = new Prijava();
            prijava.Show();
            Polje<Button>(prijava, "btnAzur").PerformClick();
            // The update finishes in the background, signalled only by its message box, so the
            // test waits for that text before logging in.
            Cekaj(() => Poruke.Contains("Baza ažurirana."));
            Polje<Button>(prijava, "btnPrijava").PerformClick();
            // Single asserts that exactly one orders window opened.
            var narudzbe = Application.OpenForms.OfType<Narudzbe>().Single();
            Poruke.Clear();
            return narudzbe;
        }
    }
}
