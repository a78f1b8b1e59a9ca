/*
 * Checks the text cleaners on small marked strings. GetMatn takes the text between the two /27
 * marks, RemoveTashkeel strips diacritics, and the three RemoveTarmyz variants differ on line
 * breaks, bracketed numbers and verse references. The file also checks that Morphy and ObjectData
 * compare words by ordinal character code.
 */
using System.Collections;
using System.Linq;
using LANNOVIA;
using Xunit;

namespace LANNOVIA.Tests
{
    public class TextCleaningTests
    {
        private const string Marked = "/20 حَدَّثَنَا /94 مالك L12 /94 عن نافع /27 إِنَّمَا الأَعْمَالُ بِالنِّيَّاتِ /27";

        [Fact]
        public void Matn_Markup_And_Diacritics_Go()
        {
            string matn = Hadith.GetMatn(Marked);
            // The spaces next to the /27 marks stay in the matn.
            Assert.Equal(" إِنَّمَا الأَعْمَالُ بِالنِّيَّاتِ ", matn);
            Assert.Equal("إنما الأعمال بالنيات", Hadith.RemoveTashkeel(matn));
            Assert.Equal("حَدَّثَنَا مالك عن نافع إِنَّمَا الأَعْمَالُ بِالنِّيَّاتِ", Hadith.RemoveTarmyz(Marked));
        }

        [Fact]
        public void Verse_References_Line_Ends_And_Tatweel_Go_As_Each_Method_Says()
        {
            string quoted = "قـال [1]\r\nالله /4 الْحَمْدُ لِلَّهِ سورة الفاتحة آية 2";
            // RemoveTarmyz drops the tatweel, the [1], the line break and the reference after /4.
            // RemoveTarmyzFromAiah keeps the empty brackets, and RemoveTarmyzForLesan keeps the
            // CRLF.
            Assert.Equal("قال الله الْحَمْدُ لِلَّهِ", Hadith.RemoveTarmyz(quoted));
            Assert.Equal("قال []الله الْحَمْدُ لِلَّهِ", Hadith.RemoveTarmyzFromAiah(quoted));
            Assert.Equal("قال \r\nالله الْحَمْدُ لِلَّهِ", Hadith.RemoveTarmyzForLesan(quoted));

            // Without a "/4 " mark only RemoveTarmyz keeps the reference.
            string verse = "الْحَمْدُ لِلَّهِ سورة الفاتحة آية 2";
            // RemoveTarmyz still drops the trailing number 2.
            Assert.Equal("الْحَمْدُ لِلَّهِ سورة الفاتحة آية", Hadith.RemoveTarmyz(verse));
            Assert.Equal("الْحَمْدُ لِلَّهِ", Hadith.RemoveTarmyzFromAiah(verse));
            Assert.Equal("الْحَمْدُ لِلَّهِ", Hadith.RemoveTarmyzForLesan(verse));

            // Both RemoveTashkel methods trim and remove the tatweel but keep the fatha, unlike
            // Hadith.RemoveTashkeel.
            Assert.Equal("قَال [1]", ObjectData.RemoveTashkel(" قَـال [1] "));
            Assert.Equal("قَال [1]", Morphy.RemoveTashkel(" قَـال [1] "));
        }

        [Fact]
        public void Words_Sort_In_Ordinal_Order()
        {
            ArrayList words = new ArrayList();
            foreach (string word in new[] { "ب", "a", "ا", "B" })
                words.Add(new Morphy { word = word });
            words.Sort(new Morphy());
            // Ordinal order compares code points: B (66) comes before a (97), which comes before
            // alef (U+0627) and beh (U+0628).
            Assert.Equal(new[] { "B", "a", "ا", "ب" }, words.Cast<Morphy>().Select(m => m.word));
            ObjectData order = new ObjectData();
            Assert.True(order.Compare(new ObjectData { word = "B" }, new ObjectData { word = "a" }) < 0);
            Assert.True(order.Compare(new ObjectData { word = "ب" }, new ObjectData { word = "ا" }) > 0);
        }
    }
}
