using System.Windows.Forms;
using Xunit;
using static SuperMap.RealEstate.ToolKits.OracleComparison.Tests.FormDriver;

namespace SuperMap.RealEstate.ToolKits.OracleComparison.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensDisabledUntilConnectedAndExitCloses()
        {
            string _Title = null;
            bool _ToolsEnabled = true;
            Answer(main =>
            {
                _Title = main.Text;
                _ToolsEnabled = ToolButton(main, "toolStripButtonRefesh").Enabled
                    || ToolButton(main, "toolStripButtonChecked").Enabled
                    || ToolButton(main, "toolStripButtonIgnoreCase").Enabled;
                ToolButton(main, "toolStripButton4").PerformClick();
            });
            typeof(frmMain).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "argument" } });

            Assert.Equal("Oracle 对比工具", _Title);
            Assert.False(_ToolsEnabled);
            Assert.Empty(Application.OpenForms);
        }
    }
}
