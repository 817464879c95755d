/*
 * Lets the user pick an operator name from trgputnici, remembers that pick in the database, opens
 * a Narudzbe window for a matching row in operateri, and can refresh five local tables from a
 * linked server in the background. On load it reads the row marked 'Odabran' to restore the
 * previous pick and IPAdresa, fills the combo box, and adds a nullable ImeKomit2 column to
 * komitent if it is absent. Picking an entry makes it the marked row and stores its šifra in
 * brojSkladista, which is passed to Narudzbe together with operater, imeIpr and IPAdresa. The UI
 * handlers share kon, opening it when needed and closing it before they return, while the
 * background worker uses only konAzur.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net;
using System.Windows.Forms;


namespace WelviLio
{
    public partial class Prijava : Form
    {
        /// <summary>
        /// Both connections use the configured belrovoNar string with a 15-second connect timeout
        /// appended; kon is used only from handlers on the UI thread.
        /// </summary>
        SqlConnection kon = new SqlConnection(ConfigurationManager.ConnectionStrings["belrovoNar"].ConnectionString + " connection timeout=15;");
        // the update in the background has a connection of its own
        SqlConnection konAzur = new SqlConnection(ConfigurationManager.ConnectionStrings["belrovoNar"].ConnectionString + " connection timeout=15;");
        /// <summary>
        /// DoWork fills these five with the ExecuteNonQuery result of each batch, converted to
        /// text.
        /// </summary>
        string rezUcitavanjaStanja;
        string rezultatKverijaBC;
        string rezultatKverijaArtikli;
        string rezultatKverijaKupci;
        string rezultatKverijaMjesta;
        /// <summary>
        /// Stays empty until a selection runs the šifra lookup, and is passed to Narudzbe as it is.
        /// </summary>
        string brojSkladista = "";
        /// <summary>
        /// Name of the row marked 'Odabran' when the form loads; stays null if no row is marked.
        /// </summary>
        string odabrani;
        /// <summary>
        /// "prazna" is the no-error value: DoWork resets it to this and replaces it with an
        /// exception message on failure, and RunWorkerCompleted compares against it.
        /// </summary>
        string greskaAzuriranja = "prazna";
        /// <summary>
        /// Read only at load, from the marked row; changing the selection does not refresh it.
        /// </summary>
        string IPAdresa;
        string operater;
        string imeIpr;
        public Prijava()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Also runs on Enter, because btnPrijava is the form's AcceptButton.
        /// </summary>
        private void btnPrijava_Click(object sender, EventArgs e)
        {
            // "prazan" marks "no operator found"; resetting it on every click keeps an earlier
            // successful lookup from carrying over.
            operater = "prazan";
            imeIpr = "";
        
            try
                {
                    // If opening fails, the lookup below still runs; its exception is caught as
                    // well and operater stays "prazan", so the user then also sees the not-found
                    // message.
                    kon.Open();
                }
                catch (Exception ee)
                {
                    MessageBox.Show("Greška: " + ee.Message);
                }

                try
                {
                    SqlDataReader nasao = null;
                    SqlCommand kverExistOP = new SqlCommand("select ime, imeiprezime from operateri where imeiprezime = @imeiprezime", kon);
                    kverExistOP.Parameters.AddWithValue("@imeiprezime", cbPutnici.Text);
                    // The match is on the full name shown in the combo box; if several rows match,
                    // the loop leaves the values of the last one read.
                    nasao = kverExistOP.ExecuteReader();
                    while (nasao.Read())
                        {
                            operater = nasao["ime"].ToString();
                            imeIpr = nasao["imeiprezime"].ToString();
                        }
                    nasao.Dispose();
                }
                catch (Exception eee)
                {
                    MessageBox.Show(eee.Message);
                }

                try
                {
                    kon.Close();
                }
                catch (Exception eeee)
                {
                    MessageBox.Show(eeee.Message);
                }

                // The check compares against the sentinel text, so a row whose ime is literally
                // "prazan" would also count as not found.
                if (operater == "prazan")
                {
                MessageBox.Show("Ne postoji");
                }
                else
                {
                // The window is shown without blocking, so every successful click opens another
                // one.
                Narudzbe novo = new Narudzbe(brojSkladista, operater, imeIpr, IPAdresa);
                novo.Show();
                }
        }

        /// <summary>
        /// Pings the configured central server synchronously on the UI thread before starting the
        /// background refresh; IPAddress.Parse throws if the setting is not an IP literal, and
        /// nothing here catches it.
        /// </summary>
        private void btnAzur_Click(object sender, EventArgs e)
        {
            Ping ping = new Ping();
            PingReply pReply = ping.Send(IPAddress.Parse(Properties.Settings.Default.CentralniServer));
            if (pReply.Status == IPStatus.Success)
            {
                // Disabling the button prevents a second RunWorkerAsync while the worker is busy,
                // which would throw; the progress bar sits at the same position and size as
                // btnPrijava, so showing it covers that button.
                cbPutnici.Enabled = false;
                pbProgres.Visible = true;
                btnAzur.Enabled = false;
                pozadinac.RunWorkerAsync();
            }
            else
            {
                // Any ping status other than Success ends here with a warning that lists three
                // things to check; nothing is started.
                MessageBox.Show("1. Provjerite da li imate internet konekciju! \n" + "2. Provjerite da li je Belrovo konekcija pokrenuta! \n" + "3. Moguće je da je Centralni Server ostao bez interneta! \n\n" + " Pokušajte ponovo...", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }           
        }

        /// <summary>
        /// Runs on a worker thread and executes the five batches on konAzur one after another,
        /// reporting steps 0 to 5, which match pbProgres.Maximum of 5.
        /// </summary>
        private void pozadinac_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reset so that an error message from an earlier run is not reported again.
            greskaAzuriranja = "prazna";

            try
            {
                // If opening fails, the first ExecuteNonQuery below throws, and that exception's
                // message becomes greskaAzuriranja.
                konAzur.Open();
            }
            catch (Exception ee)
            {
                MessageBox.Show("Greška: " + ee.Message);
            }


            // Each batch counts the source rows on the linked server, copies the chosen columns
            // into a temp table and counts that again; only when both counts are equal does it
            // delete the local table and insert the copy with select *, which relies on the local
            // columns being in the same order. Otherwise it only drops the temp table and leaves
            // the local data as it was. The stock batch takes rows for the current calendar year
            // from the local clock and brojsklad = 2.
            try
            {
                ///<summary>
                ///STANJE
                ///</summary>
                SqlCommand kverazur = new SqlCommand("declare @brojStanjaServ int " +
                                                    "declare @brojStanjaLok int " +
                                                    "select @brojStanjaServ = count(siframat)" +
                                                    " from [10.30.0.2].belrovo12.dbo.mstanjes " +
                                                    "where godinaknj = "
                                                    + DateTime.Now.Year.ToString() + " and brojsklad = 2 "
                                                    + "select siframat, količina, cijena, oznaka1 into #mstanjes " +
                                                    "from [10.30.0.2].belrovo12.dbo.mstanjes " +
                                                    "where godinaknj = "
                                                    + DateTime.Now.Year.ToString() + " and brojsklad = 2 "
                                                    + "select @brojStanjaLok = count(siframat) from #mstanjes " +
                                                    "if @brojStanjaServ = @brojStanjaLok " +
                                                    "begin " +
                                                    "delete from mstanjes " +
                                                    "insert into mstanjes select * from #mstanjes " +
                                                    "drop table #mstanjes " +
                                                    "end " +
                                                    "else " +
                                                    "drop table #mstanjes", konAzur);
                // The articles batch gets 45 seconds, while the other batches get 30.
                kverazur.CommandTimeout = 30;

                ///<summary>
                ///Mjesta
                ///</summary>
                SqlCommand kverazur2 = new SqlCommand("declare @brojMjestaServ int " +
                                                      "declare @brojMjestaLok int " +
                                                      "select @brojMjestaServ = count(pttbrojkom) from [10.30.0.2].belrovo12.dbo.pttmjesta " +
                                                      "select pttbrojkom, mjestokom into #pttmjesta from [10.30.0.2].belrovo12.dbo.pttmjesta " +
                                                      "select @brojMjestaLok = count(pttbrojkom) from #pttmjesta " +
                                                      "if @brojMjestaServ = @brojMjestaLok " +
                                                      "begin " +
                                                      "delete from pttmjesta " +
                                                      "insert into pttmjesta select * from #pttmjesta " +
                                                      "drop table #pttmjesta " +
                                                      "end " +
                                                      "else " +
                                                      "drop table #pttmjesta", konAzur);
                kverazur2.CommandTimeout = 30;

                ///<summary>
                ///Artikli
                ///</summary>
                SqlCommand kverazur3 = new SqlCommand("declare @brojSifriServ int " +
                                                      "declare @brojSifriLok int " +
                                                      "select @brojSifriServ = count(šiframat) from [10.30.0.2].belrovo12.dbo.sifmat " +
                                                      "where Neaktivan = 0 " +
                                                      "select šiframat, barcode, nazivmat, cijenamat, proizvođač into #sifmat from [10.30.0.2].belrovo12.dbo.sifmat " +
                                                      "where Neaktivan = 0 " +
                                                      "select @brojSifriLok = count(šiframat) from #sifmat " +
                                                      "if @brojSifriServ = @brojSifriLok " +
                                                      "begin " +
                                                      "delete from sifmat " +
                                                      "insert into sifmat select * from #sifmat " +
                                                      "drop table #sifmat " +
                                                      "end " +
                                                      "else " +
                                                      "drop table #sifmat", konAzur);
                // Only active articles (Neaktivan = 0) are counted and copied.
                kverazur3.CommandTimeout = 45;

                ///<summary>
                ///Kupci
                ///</summary>
                SqlCommand kverazur4 = new SqlCommand("declare @brojKomServ int " +
                                                      "declare @brojKomLok int " +
                                                      "select @brojKomServ = count(sifkomit) from [10.30.0.2].belrovo12.dbo.komitent " +
                                                      "select sifkomit, imekomit1, adresakom, pttbrojkom, imekomit2 into #komitent from [10.30.0.2].belrovo12.dbo.komitent " +
                                                      "select @brojKomLok = count(sifkomit) from #komitent " +
                                                      "if @brojKomServ = @brojKomLok " +
                                                      "begin " +
                                                      "delete from komitent " +
                                                      "insert into komitent select * from #komitent " +
                                                      "drop table #komitent " +
                                                      "end " +
                                                      "else " +
                                                      "drop table #komitent", konAzur);
                kverazur4.CommandTimeout = 30;

                ///<summary>
                ///Dodatni barcodeovi
                ///</summary>
                SqlCommand kverazur5 = new SqlCommand("declare @brojSifriServ int " +
                                                      "declare @brojSifriLok int " +
                                                      "select @brojSifriServ = count(šiframat) from [10.30.0.2].belrovo12.dbo.sifmatbc " +
                                                      "select šiframat, barcode into #sifmatbc from [10.30.0.2].belrovo12.dbo.sifmatbc " +
                                                      "select @brojSifriLok = count(šiframat) from #sifmatbc " +
                                                      "if @brojSifriServ = @brojSifriLok " +
                                                      "begin " +
                                                      "delete from sifmatbc " +
                                                      "insert into sifmatbc select * from #sifmatbc " +
                                                      "drop table #sifmatbc " +
                                                      "end " +
                                                      "else " +
                                                      "drop table #sifmatbc", konAzur);
                kverazur5.CommandTimeout = 30;

                ///<summary>
                ///Stanje progres i progres lablea
                ///</summary>
                pozadinac.ReportProgress(0, "Učitavam Mjesta...");
                // The order is places, customers, articles, extra barcodes, stock. An exception
                // skips the remaining steps, but tables already replaced stay replaced, because
                // each batch runs separately with no transaction around them.
                rezultatKverijaMjesta = kverazur2.ExecuteNonQuery().ToString();
                pozadinac.ReportProgress(1, "Učitavam Kupce...");
                rezultatKverijaKupci = kverazur4.ExecuteNonQuery().ToString();
                pozadinac.ReportProgress(2, "Učitavam Artikle...");
                rezultatKverijaArtikli = kverazur3.ExecuteNonQuery().ToString();
                pozadinac.ReportProgress(3, "Učitavam Dodatne BarCodove...");
                rezultatKverijaBC = kverazur5.ExecuteNonQuery().ToString();
                pozadinac.ReportProgress(4, "Učitavam Stanje...");
                rezUcitavanjaStanja = kverazur.ExecuteNonQuery().ToString();
                // Reported without a user state, which hides lblSink in ProgressChanged.
                pozadinac.ReportProgress(5);
            }
            catch (Exception f)
            {
                // Only the message is kept; RunWorkerCompleted shows it.
                greskaAzuriranja = f.Message;
            }

            try
            {
                // Closing has its own try so that it runs even after a failed batch.
                konAzur.Close();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        /// <summary>
        /// Runs on the UI thread, so the controls can be updated here; the values 0 to 5 stay
        /// within the bar's range.
        /// </summary>
        private void pozadinac_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            pbProgres.Value = e.ProgressPercentage;
            // A null user state hides the label, and the cast leaves its text null.
            lblSink.Visible = e.UserState != null;
            lblSink.Text = (string)e.UserState;
        }

        /// <summary>
        /// Both branches restore the progress bar and button in the same way and differ only in the
        /// message shown.
        /// </summary>
        private void pozadinac_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (greskaAzuriranja == "prazna")
            {
                MessageBox.Show("Baza ažurirana.", "Ažuriranje", MessageBoxButtons.OK, MessageBoxIcon.Information);
                pbProgres.Style = ProgressBarStyle.Blocks;
                pbProgres.Visible = false;
                btnAzur.Enabled = true;
            }
            else
            {
                MessageBox.Show("Baza nije ažurirana, pokušajte ponovno! " + "Greska: " + greskaAzuriranja, "Ažuriranje", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                pbProgres.Style = ProgressBarStyle.Blocks;
                pbProgres.Visible = false;
                btnAzur.Enabled = true;
            }
        }

        private void Prijava_Load(object sender, EventArgs e)
        {
            try
            {
                kon.Open();
            }
            catch (Exception ee)
            {
                MessageBox.Show("Greška: " + ee.Message);
            }
            
            // Only rows with Šifra from 1 to 11 are offered in the combo box.
            SqlCommand kverz = new SqlCommand("select imeiprezime from trgputnici where Šifra between 1 and 11", kon);
            // The column check keeps this batch from doing anything when ImeKomit2 already exists,
            // so it can run on every load.
            SqlCommand kverz2 = new SqlCommand("IF col_length('komitent', 'ImeKomit2') is null begin alter table komitent add ImeKomit2 nvarchar(50) null end", kon);

            try
            {
                ///<summary>
                ///Zadnji odabrani putnik
                ///</summary>
                SqlDataReader citac = null;
                // Read before the combo box is bound, because binding runs the selection handler,
                // which changes which row is marked.
                SqlCommand kverZadnjiPutnik = new SqlCommand("select imeiprezime, IPAdresa from trgputnici where funkcija = 'Odabran'", kon);
                citac = kverZadnjiPutnik.ExecuteReader();
                while (citac.Read())
                {
                    odabrani = citac["imeiprezime"].ToString();
                    IPAdresa = citac["IPAdresa"].ToString();
                }
                citac.Dispose();

                SqlDataAdapter data = new SqlDataAdapter(kverz);
                DataTable table = new DataTable();
                data.Fill(table);
                cbPutnici.DisplayMember = "imeiprezime";
                // Binding selects the first row and raises SelectedIndexChanged, so the handler
                // marks that row, sets brojSkladista from it and closes kon.
                cbPutnici.DataSource = table;
            }
            catch (Exception eee)
            {
                MessageBox.Show("Greška Query: " + eee.Message);
            }

            try
            {
                // Needed because the selection handler raised by the binding above closes kon.
                if (kon.State != ConnectionState.Open)
                {
                    kon.Open();
                }
                kverz2.ExecuteNonQuery();
            }
            catch (Exception eeee)
            {
                MessageBox.Show(eeee.Message);
            }

            try
            {
                kon.Close();
            }
            catch (Exception eeeee)
            {
                MessageBox.Show("Greška prekida: " + eeeee.Message);
            }
            // Setting Text on a drop-down list selects the matching item, which runs the handler
            // again and marks the remembered row instead of the first one; the saved IPAdresa is
            // kept from the read above.
            cbPutnici.Text = odabrani;
        }

        /// <summary>
        /// Saves the current selection as the only marked row and looks up its šifra; it runs
        /// whenever the selected index changes, including changes made by code during load.
        /// </summary>
        private void cbPutnici_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (kon.State == ConnectionState.Closed)
            {
                try
                {
                    kon.Open();
                }
                catch (Exception ee)
                {
                    MessageBox.Show("Greška: " + ee.Message);
                }
            }

                try
                {
                    // All rows are cleared first and then the selected name is marked, so
                    // afterwards only rows with that name carry 'Odabran'; the two updates are
                    // separate statements without a transaction.
                    SqlCommand kverUpdOdabran = new SqlCommand("update trgputnici set funkcija = ''", kon);
                    SqlCommand kverUpdOdabran2 = new SqlCommand("update trgputnici set funkcija = 'Odabran' where imeiprezime = @imeiprezime", kon);
                    kverUpdOdabran2.Parameters.AddWithValue("@imeiprezime", cbPutnici.Text);
                    kverUpdOdabran.ExecuteNonQuery();
                    kverUpdOdabran2.ExecuteNonQuery();
                    
                    SqlDataReader citac = null;
                    SqlCommand kverBrojSklad = new SqlCommand("select šifra from trgputnici where imeiprezime = @imeiprezime", kon);
                    kverBrojSklad.Parameters.AddWithValue("@imeiprezime", cbPutnici.Text);
                    citac = kverBrojSklad.ExecuteReader();
                    // If no row matches the name, brojSkladista keeps its previous value; if
                    // several match, the last one read wins.
                    while (citac.Read())
                    {                        
                        brojSkladista = citac["šifra"].ToString();
                    }
                    citac.Dispose();
                    
                }
                catch (Exception eee)
                {
                    MessageBox.Show(eee.Message);
                }

                try
                {
                    // Closing here is why Prijava_Load checks the connection state before running
                    // its schema change.
                    kon.Close();
                }
                catch (Exception eeee)
                {
                    MessageBox.Show(eeee.Message);
                }

        }
    }
}
