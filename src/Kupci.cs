/*
 * Lists every customer that has a matching postal record, with code, name, address and city, when
 * the form loads. A double-click or Enter on a row writes that customer's code into txtSifra of
 * the owning Narudzbe or Nova form and closes this form.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace WelviLio
{
    public partial class Kupci : Form
    {
        SqlConnection kon = new SqlConnection(ConfigurationManager.ConnectionStrings["belrovoNar"].ConnectionString + " connection timeout=10;");
        public Kupci()
        {
            InitializeComponent();
        }

        private void Kupci_Load(object sender, EventArgs e)
        {
            // The inner join leaves out customers whose pttbrojkom has no row in pttmjesta.
            SqlCommand cmd = new SqlCommand("select sifkomit as Šifra, imekomit1 as Kupac, adresakom as Adresa, pttmjesta.mjestokom as Grad from komitent join pttmjesta on komitent.pttbrojkom=pttmjesta.pttbrojkom order by imekomit1", kon);
            try
            {
                kon.Open();
            }
            catch (Exception greska)
            {
                MessageBox.Show("Greška spajanja: " + greska.Message);
            }
            try
            {
                SqlDataAdapter ad = new SqlDataAdapter(cmd);
                DataTable t = new DataTable();
                ad.Fill(t);
                dgKupci.DataSource = t;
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

        private void odaberiKupca()
        {
            // With no current row, as in an empty list, nothing is chosen and the form stays open.
            if (dgKupci.CurrentRow == null)
            {
                return;
            }
            // Cells[0] is the Šifra column, because it comes first in the select list.
            string sifra = dgKupci.CurrentRow.Cells[0].Value.ToString();
            // If Owner is any other form or none, no code is written, but the form still closes.
            if (Owner is Narudzbe)
            {
                ((Narudzbe)Owner).txtSifra.Text = sifra;
            }
            else if (Owner is Nova)
            {
                ((Nova)Owner).txtSifra.Text = sifra;
            }
            this.Close();
        }

        private void dgKupci_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            odaberiKupca();
        }

        private void dgKupci_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                odaberiKupca();
            }
        }
    }
}
