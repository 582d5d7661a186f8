/*
 * Checks that showing Form1 fills its list view with two rows, a joined srcintf list and
 * av-profile values.
 */
namespace FortiUser {
    using Xunit;

    public class Form1Test {
        // Needs the stand-in in stubs/ running on 127.0.0.1:8080.
        [Fact]
        public void PolitikalariListeler() {
            Form1 f = new Form1();
            // Show raises the Load event wired in InitializeComponent, which the row checks below
            // depend on.
            f.Show();
            Assert.Equal(2, f.lstKullanicilar.Items.Count);
            Assert.Equal("port1, port2", f.lstKullanicilar.Items[0].SubItems[3].Text);
            Assert.Equal("av-profile", f.lstKullanicilar.Columns[12].Text);
            Assert.Equal("g-default", f.lstKullanicilar.Items[1].SubItems[12].Text);
            f.Close();
        }
    }
}
