using LANNOVIA;
using Xunit;

namespace LANNOVIA.Tests
{
    public class TextCleaningTests
    {
        private const string Marked = "/20 حَدَّثَنَا /94 مالك L12 /94 عن نافع /27 إِنَّمَا الأَعْمَالُ بِالنِّيَّاتِ /27";

        [Fact]
        public void J10_Matn_Markup_And_Diacritics_Go()
        {
            string matn = Hadith.GetMatn(Marked);
            Assert.Equal(" إِنَّمَا الأَعْمَالُ بِالنِّيَّاتِ ", matn);
            Assert.Equal("إنما الأعمال بالنيات", Hadith.RemoveTashkeel(matn));
            Assert.Equal("حَدَّثَنَا مالك عن نافع إِنَّمَا الأَعْمَالُ بِالنِّيَّاتِ", Hadith.RemoveTarmyz(Marked));
        }
    }
}
