/*
 * Test base that gives each instance a fresh temp folder with copies of MSG.csv and SNAME.csv,
 * points STUBS_DB at it and resets two static settings. Run starts Main on its own STA thread;
 * When queues Application.Idle handlers that act on a form once it is visible; Press and Click
 * push buttons by name. A handler must be queued before the key that shows its form is pressed.
 * Parallel runs are off because the environment variable and the module's static fields are
 * shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Frmプリント範囲;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace H2242KG.Tests
{
    // Starts the program as Main does, with its own data folder (STUBS_DB, 出力先), and presses its keys.
    public abstract class TestApp : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps folders apart; Dispose deletes the folder recursively.
        /// </summary>
        protected readonly string mstrDir = Path.Combine(Path.GetTempPath(), "H2242KG-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Run can detach handlers that never found their form.
        /// </summary>
        private readonly List<EventHandler> mlstIdle = new List<EventHandler>();

        protected TestApp()
        {
            Directory.CreateDirectory(mstrDir);
            foreach (string strFile in new[] { "MSG.csv", "SNAME.csv" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", strFile), Path.Combine(mstrDir, strFile));
            }
            Environment.SetEnvironmentVariable("STUBS_DB", mstrDir);
            // Static fields carry over between tests, and Settings_KeepsChoiceOnOkOnly sets them
            // to 4 and true.
            ModH2242KG_Main.gintCS_Type = 1;
            ModH2242KG_Main.gblnCurrentYearOnly = false;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("STUBS_DB", null);
            Directory.Delete(mstrDir, true);
        }

        protected static mFrmプリント範囲 Frm => ModH2242KG_Main.gFrmプリント範囲;

        protected static string Msg => Frm.Controls.Find("lblMsg", true)[0].Text;

        // Main() on a UI thread of its own; the steps run once the main form is up, then F1 ends the program.
        protected void Run(Action steps)
        {
            ExceptionDispatchInfo err = null;
            Thread thread = new Thread(() =>
            {
                // Queued before Main so it fires on the first idle after the main form is visible.
                When<mFrmH2242KG>(frm =>
                {
                    ModH2242KG_Main.gstrIni出力先 = mstrDir;
                    // The failure is captured so Press(1) still ends the program; it is rethrown
                    // on the test thread with its original stack trace.
                    try { steps(); }
                    catch (Exception ex) { err = ExceptionDispatchInfo.Capture(ex); }
                    Press(1);
                });
                ModH2242KG_Main.Main();
                mlstIdle.ForEach(idle => Application.Idle -= idle);
            });
            // Windows Forms needs a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            err?.Throw();
        }

        // Once a form of type T is shown, acts on it; a dialog still open afterwards is closed.
        protected void When<T>(Action<T> act) where T : Form
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Only visible forms match, so a form not yet shown is picked up on a later idle.
                T frm = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (frm == null) { return; }
                // Detached before act runs, so the handler fires once even if act opens a dialog
                // that pumps messages.
                Application.Idle -= idle;
                act(frm);
                // A modal left open would keep ShowDialog from returning.
                if (frm.Modal && frm.Visible) { frm.Close(); }
            };
            Application.Idle += idle;
            mlstIdle.Add(idle);
        }

        protected static void Press(int intKey) => Click(Frm, "btnKey" + intKey);

        /// <summary>
        /// Find searches child controls recursively; an unknown name makes [0] throw
        /// IndexOutOfRangeException.
        /// </summary>
        protected static void Click(Control ctl, string strName) => ((Button)ctl.Controls.Find(strName, true)[0]).PerformClick();

        // Writes RECEPT.csv with these lines (TENPO,DENPYODATE,DENPYONO,MAKER,HINBAN,KISETU,COLOR,COLORNM,SIZE,SIZENM,
        // KOSU,URKEI,NEBIKI,ARARI,UKIN,UKINS).
        protected void Recept(params string[] strLines)
        {
            // The header row is written first, then the given lines unchanged.
            File.WriteAllLines(Path.Combine(mstrDir, "RECEPT.csv"), new[] { "TENPO,DENPYODATE,DENPYONO,MAKER,HINBAN,KISETU,COLOR,COLORNM,SIZE,SIZENM,KOSU,URKEI,NEBIKI,ARARI,UKIN,UKINS" }.Concat(strLines));
        }

        protected static void Period(string strFrom, string strTo)
        {
            Frm.txtFrom.Text = strFrom;
            Frm.txtTo.Text = strTo;
        }
    }
}
