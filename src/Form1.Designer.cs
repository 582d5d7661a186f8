namespace FortiUser {
    using System.Windows.Forms;

    partial class Form1 {
        internal ListView lstKullanicilar;

        private void InitializeComponent() {
            lstKullanicilar = new ListView();
            foreach (string k in "policyid name uuid srcintf dstintf action srcaddr dstaddr status schedule service utm-status av-profile webfilter-profile spamfilter-profile dlp-sensor ips-sensor application-list voip-profile profile-protocol-options ssl-ssh-profile logtraffic traffic-shaper traffic-shaper-reverse per-ip-shaper nat groups users devices".Split(' ')) {
                lstKullanicilar.Columns.Add(k);
            }
            lstKullanicilar.Dock = DockStyle.Fill;
            lstKullanicilar.View = View.Details;
            Controls.Add(lstKullanicilar);
            Width = 1000;
            Text = "FortiUser";
            Load += Form1_Load;
        }
    }
}
