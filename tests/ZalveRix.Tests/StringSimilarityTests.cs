/*
 * Checks that NormalizeArabic lets spellings that differ in spacing, alef form and a diacritic
 * score 100 in Similarity, and that LevenshteinDistance gives 3 for kitten/sitting.
 */
using VALLEVEX;
using Xunit;

namespace ZalveRix.Tests
{
    public class StringSimilarityTests
    {
        [Fact]
        public void Arabic_names_that_differ_in_alef_and_diacritics_match_fully()
        {
            string a = StringSimilarity.NormalizeArabic("  أَحمد   علي ");
            string b = StringSimilarity.NormalizeArabic("احمد علي");
            Assert.Equal(100.0, StringSimilarity.Similarity(a, b));
            Assert.Equal(3, StringSimilarity.LevenshteinDistance("kitten", "sitting"));
        }
    }
}
