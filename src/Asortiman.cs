/*
 * Shows the articles that a customer has ordered: when Enter is pressed in txtSifra, the code
 * typed there selects order lines for that customer, and each article's barcode, names, price and
 * stock are loaded into dgAsortiman.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace WelviLio
{
    public partial class Asortiman : Form
    {
        /// <summary>
        /// Each form holds its own connection, opened and closed around every query; the belrovoNar
        /// connection string gets a ten-second connection timeout appended.
        /// </summary>
        SqlConnection kon = new SqlConnection(ConfigurationManager.ConnectionStrings["belrovoNar"].ConnectionString + " connection timeout=10;");
        public Asortiman()
        {
            InitializeComponent();
        }

        private void txtSifra_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The price falls back to cijenamat where cijena is null. Stanje is the largest
                // stock quantity among the matching mstanjes rows, or 0 where none joins, so each
                // combination of grouped columns gives one row.
                SqlCommand cmd = new SqlCommand("select mnarkups.SifraMat as Oznaka, barcode, Rok_Ozn2 as Naziv, Naziv as Artikal, isnull(cijena, cijenamat) as Cijena, max(isnull(convert(integer, mstanjes.količina), 0)) as Stanje from mnarkup join mnarkups on mnarkup.GodinaKnj=mnarkups.GodinaKnj and mnarkup.broj=mnarkups.broj and mnarkup.BrojSklad=mnarkups.BrojSklad join komitent on mnarkup.ŠifraKom=KOMITENT.SifKomit join sifmat on mnarkups.siframat=sifmat.šiframat left outer join mstanjes on mnarkups.SifraMat=mstanjes.SifraMat where ŠifraKom = @sifraKom group by mnarkups.SifraMat, barcode, Rok_Ozn2, naziv, isnull(cijena, cijenamat) order by mnarkups.SifraMat", kon);
                cmd.Parameters.AddWithValue("@sifraKom", txtSifra.Text);
                try
                {
                    kon.Open();
                }
                catch (Exception greska)
                {
                    MessageBox.Show("Greška spajanja: " + greska.Message);
                }
                // The query runs even if Open failed: Fill then opens the closed connection
                // itself, so a second error message can follow the first.
                try
                {
                    SqlDataAdapter ad = new SqlDataAdapter(cmd);
                    DataTable t = new DataTable();
                    ad.Fill(t);
                    dgAsortiman.DataSource = t;
                }
                catch (Exception greska)
                {
                    MessageBox.Show("Greška Query: " + greska.Message);
                }
                try
                {
                    kon.Close();
                }
                catch (Exception greska)
                {
                    MessageBox.Show("Greška prekida: " + greska.Message);
                }
            }
        }
    }
}
