using System.Windows.Forms;
using Xunit;

namespace GardeLin.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void DialogsLoadTheirResources()
        {
            using (var s = new SaveData()) { }
            using (var r = new RightExportItems()) { }
            using (var f = new frmSplash()) { }
        }
    }
}
