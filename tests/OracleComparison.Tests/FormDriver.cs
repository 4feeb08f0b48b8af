using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SuperMap.RealEstate.ToolKits.OracleComparison.Tests
{
    /// <summary>
    /// Drives the forms as a user would: finds controls by name and answers each modal form that
    /// opens, in turn, from a timer.
    /// </summary>
    static class FormDriver
    {
        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static ToolStripButton ToolButton(Form form, string name)
        {
            return (ToolStripButton)Find<ToolStrip>(form, "toolStrip1").Items[name];
        }

        /// <summary>
        /// Runs each step on the next form that opens on top of the ones already open.
        /// </summary>
        public static void Answer(params Action<Form>[] steps)
        {
            HashSet<Form> _Seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Queue<Action<Form>> _Steps = new Queue<Action<Form>>(steps);
            Timer _Timer = new Timer { Interval = 100 };
            _Timer.Tick += delegate
            {
                Form _Top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !_Seen.Contains(f));
                if (_Top == null)
                {
                    return;
                }
                _Seen.Add(_Top);
                _Steps.Dequeue()(_Top);
                if (_Steps.Count == 0)
                {
                    _Timer.Dispose();
                }
            };
            _Timer.Start();
        }
    }
}
