/*
 * Tests the login window Prijava: what it loads on opening, how logging in opens the orders window
 * or refuses an unknown operator, and how the update copies data in the background. Each test
 * starts from fresh demo data set up by Okolina and checks both the controls and the local
 * belrovoNar tables.
 */
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace WelviLio.Tests
{
    public class PrijavaTests : Okolina
    {
        [Test]
        public void OtvaranjeNabrajaPutnikeIOdabireZadnjeg()
        {
            var prijava = new Prijava();
            prijava.Show();
            var putnici = Polje<ComboBox>(prijava, "cbPutnici");
            Assert.That(putnici.Items.Cast<System.Data.DataRowView>().Select(r => r["imeiprezime"]), Is.EqualTo(new[] { "Marko Marković", "Ana Anić", "Ivo Ivić" }));
            // The preselected salesperson is the one marked 'Odabran' in trgputnici, and its
            // warehouse 2 is read on opening.
            Assert.That(putnici.Text, Is.EqualTo("Ana Anić"));
            Assert.That(Polje<string>(prijava, "brojSkladista"), Is.EqualTo("2"));
            Assert.That(Polje<string>(prijava, "IPAdresa"), Is.EqualTo("127.0.0.1"));
            // col_length gives NULL for a missing column, so this checks that komitent has
            // ImeKomit2 after opening.
            Assert.That(Upit("belrovoNar", "select col_length('komitent', 'ImeKomit2')").Rows[0][0], Is.Not.EqualTo(System.DBNull.Value));
            Assert.That(Upit("belrovoNar", "select imeiprezime from trgputnici where funkcija = 'Odabran'").Rows[0][0], Is.EqualTo("Ana Anić"));
            // Opening shows no message box.
            Assert.That(Poruke, Is.Empty);
        }

        [Test]
        public void NarudzbeOtvarajuProzorZaOperateraIliKazuDaNePostoji()
        {
            var prijava = new Prijava();
            prijava.Show();
            var putnici = Polje<ComboBox>(prijava, "cbPutnici");
            putnici.Text = "Ivo Ivić";
            Polje<Button>(prijava, "btnPrijava").PerformClick();
            Assert.That(Poruke, Is.EqualTo(new[] { "Ne postoji" }));
            // A salesperson with no matching operator gets only "Ne postoji", and no orders window
            // opens.
            Assert.That(Application.OpenForms.OfType<Narudzbe>(), Is.Empty);

            putnici.Text = "Marko Marković";
            Polje<Button>(prijava, "btnPrijava").PerformClick();
            var narudzbe = Application.OpenForms.OfType<Narudzbe>().Single();
            // The orders window takes the operator and warehouse of the chosen salesperson.
            Assert.That(Polje<string>(narudzbe, "operater"), Is.EqualTo("marko"));
            Assert.That(Polje<string>(narudzbe, "brojSkladista"), Is.EqualTo("1"));
        }

        [Test]
        public void AzuriranjeKopiraSaCentraleBezNeaktivnihArtikala()
        {
            var prijava = new Prijava();
            prijava.Show();
            // the update waits for a write of another connection; meanwhile the salesperson logs in
            using (var drugi = new System.Data.SqlClient.SqlConnection("user id=sa;password=x;server=(local);database=belrovoNar"))
            {
                drugi.Open();
                var transakcija = drugi.BeginTransaction();
                // The open transaction keeps the updated trgputnici rows locked until the rollback
                // below.
                new System.Data.SqlClient.SqlCommand("update trgputnici set funkcija = funkcija", drugi, transakcija).ExecuteNonQuery();
                Polje<Button>(prijava, "btnAzur").PerformClick();
                // This label shows that the update is running while the form still handles clicks.
                Cekaj(() => Polje<Label>(prijava, "lblSink").Text == "Učitavam Mjesta...");
                // Logging in works while the update is blocked.
                Polje<Button>(prijava, "btnPrijava").PerformClick();
                transakcija.Rollback();
            }
            // The rollback has released the lock, so the update can finish and report.
            Cekaj(() => Poruke.Any(p => p.StartsWith("Baza")));
            Assert.That(Poruke, Is.EqualTo(new[] { "Baza ažurirana." }));
            Assert.That(Application.OpenForms.OfType<Narudzbe>().Count(), Is.EqualTo(1));
            // The update must not turn the cross-thread check off.
            Assert.That(Control.CheckForIllegalCrossThreadCalls, Is.True);
            Assert.That(Upit("belrovoNar", "select count(*) from pttmjesta").Rows[0][0], Is.EqualTo(3));
            Assert.That(Upit("belrovoNar", "select imekomit2 from komitent where sifkomit = 101").Rows[0][0], Is.EqualTo("Sunce d.o.o."));
            // Exactly these six article codes are copied.
            Assert.That(Upit("belrovoNar", "select šiframat from sifmat order by šiframat").Rows.Cast<System.Data.DataRow>().Select(r => r[0]), Is.EqualTo(new[] { "1001", "1002", "1003", "1004", "1005", "1006" }));
            Assert.That(Upit("belrovoNar", "select count(*) from sifmatbc").Rows[0][0], Is.EqualTo(2));
            Assert.That(Upit("belrovoNar", "select siframat, količina from mstanjes where siframat = '1001'").Rows[0][1], Is.EqualTo(120));
            Assert.That(Upit("belrovoNar", "select count(*) from mstanjes").Rows[0][0], Is.EqualTo(4));
            // The button is enabled again once the update ends.
            Assert.That(Polje<Button>(prijava, "btnAzur").Enabled, Is.True);
        }
    }
}
