/*
 * Fetches the firewall policy list from a FortiGate REST endpoint when the form loads and shows
 * each policy as a row in a list view. Form1_Load reads the address and token from app settings,
 * downloads and parses the JSON, rewrites hyphenated keys to underscore form, then passes the
 * object to SonuclariBas, which reads it through dynamic member access. The rewrite must finish
 * before SonuclariBas runs, since names like av_profile only resolve against the rewritten keys.
 */
namespace FortiUser {
    using Newtonsoft.Json.Linq;
    using System.Configuration;
    using System.Linq;
    using System.Net;
    using System.Windows.Forms;
    
    public partial class Form1 : Form {
        public Form1() {
            InitializeComponent();
        }

        /// <summary>Reads the policies from the FortiGate named in App.config and lists them.</summary>
        private void Form1_Load(object sender, System.EventArgs e) {
            string adres = ConfigurationManager.AppSettings["Adres"];
            string token = ConfigurationManager.AppSettings["Token"];
            using (WebClient w = new WebClient()) {
                JObject j = JObject.Parse(w.DownloadString(adres + "/api/v2/cmdb/firewall/policy?access_token=" + token));
                // The FortiGate writes utm-status, SonuclariBas reads utm_status; children go before their parents.
                foreach (JProperty a in j.Descendants().OfType<JProperty>().Where(x => x.Name.Contains("-")).Reverse().ToList()) {
                    // ToList snapshots the matches first, because replacing properties while
                    // Descendants is still enumerating would change the tree under the live
                    // enumeration.
                    a.Replace(new JProperty(a.Name.Replace('-', '_'), a.Value));
                }
                SonuclariBas(j);
            }
        }

        /// <summary>
        /// s is the parsed JObject typed as dynamic, so each member access like s.results or p.nat
        /// is looked up as a JSON key at run time.
        /// </summary>
        private void SonuclariBas(dynamic s) {
            // Clearing first keeps a repeated call from stacking a second copy of every row.
            lstKullanicilar.Items.Clear();
            foreach (var p in s.results) {
                // Entries whose policyid equals 0 are skipped and get no row.
                if (p.policyid != 0) {
                    string b1 = ((string)(Yapilar.getInterface(p.srcintf)));
                    string b2 = ((string)(Yapilar.getInterface(p.dstintf)));
                    string s1 = ((string)(Yapilar.getInterface(p.srcaddr)));
                    string d1 = ((string)(Yapilar.getInterface(p.dstaddr)));
                    string sv = ((string)(Yapilar.getInterface(p.service)));
                    string g1 = ((string)(Yapilar.getInterface(p.groups)));
                    string u1 = ((string)(Yapilar.getInterface(p.users)));
                    string d2 = ((string)(Yapilar.getInterface(p.devices)));
                    ListViewItem L = new ListViewItem();
                    // The order of the SubItems.Add calls below fixes which column each value
                    // lands in, so moving one shifts data between columns.
                    L.Text = ((string)(p.policyid.ToString()));
                    L.SubItems.Add(p.name.ToString());
                    L.SubItems.Add(p.uuid.ToString());
                    L.SubItems.Add(b1);
                    L.SubItems.Add(b2);
                    L.SubItems.Add(p.action.ToString());
                    L.SubItems.Add(s1);
                    L.SubItems.Add(d1);
                    L.SubItems.Add(p.status.ToString());
                    L.SubItems.Add(p.schedule.ToString());
                    L.SubItems.Add(sv.ToString());
                    L.SubItems.Add(p.utm_status.ToString());
                    L.SubItems.Add(p.av_profile.ToString());
                    L.SubItems.Add(p.webfilter_profile.ToString());
                    L.SubItems.Add(p.spamfilter_profile.ToString());
                    L.SubItems.Add(p.dlp_sensor.ToString());
                    L.SubItems.Add(p.ips_sensor.ToString());
                    L.SubItems.Add(p.application_list.ToString());
                    L.SubItems.Add(p.voip_profile.ToString());
                    L.SubItems.Add(p.profile_protocol_options.ToString());
                    L.SubItems.Add(p.ssl_ssh_profile.ToString());
                    L.SubItems.Add(p.logtraffic.ToString());
                    L.SubItems.Add(p.traffic_shaper.ToString());
                    L.SubItems.Add(p.traffic_shaper_reverse.ToString());
                    L.SubItems.Add(p.per_ip_shaper.ToString());
                    L.SubItems.Add(p.nat.ToString());
                    L.SubItems.Add(g1);
                    L.SubItems.Add(u1);
                    L.SubItems.Add(d2);
                    lstKullanicilar.Items.Add(L);
                }
            }
        }
    }
}
