/*
 * Compares strings by edit distance: Similarity turns the Levenshtein distance into a percentage
 * of the longer length. NormalizeArabic can be applied first so that letter variants and
 * diacritics do not count as edits, since Similarity does not normalize by itself.
 */
using System;

namespace VALLEVEX
{
    public static class StringSimilarity
    {
        // Returns Levenshtein distance (0..n)
        public static int LevenshteinDistance(string s, string t)
        {
            int n = s.Length, m = t.Length;
            var d = new int[n + 1, m + 1];

            if (n == 0) return m;
            if (m == 0) return n;

            // The first row and column hold the cost of deleting or inserting every character, and
            // each remaining cell then takes the cheapest of delete, insert or substitute.
            for (int i = 0; i <= n; d[i, 0] = i++) { }
            for (int j = 0; j <= m; d[0, j] = j++) { }

            for (int i = 1; i <= n; i++)
            {
                for (int j = 1; j <= m; j++)
                {
                    int cost = (t[j - 1] == s[i - 1]) ? 0 : 1;
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
                }
            }
            return d[n, m];
        }

        // Normalize Arabic text: remove diacritics, unify alef forms, collapse spaces
        public static string NormalizeArabic(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return string.Empty;
            text = text.Trim();

            // unify alef forms
            text = text.Replace("أ", "ا").Replace("إ", "ا").Replace("آ", "ا");
            // unify teh marbuta to heh (common normalization)
            text = text.Replace("ة", "ه");

            // remove Arabic diacritics (tashkeel)
            string diacritics = @"[\u0617-\u061A\u064B-\u0652]";
            text = System.Text.RegularExpressions.Regex.Replace(text, diacritics, "");

            // collapse multiple spaces
            text = System.Text.RegularExpressions.Regex.Replace(text, @"\s+", " ");

            return text;
        }

        // Returns similarity percentage 0..100
        public static double Similarity(string s, string t)
        {
            int maxLen = Math.Max(s.Length, t.Length);
            if (maxLen == 0) return 100.0;

            int dist = LevenshteinDistance(s, t);
            // For kitten and sitting the distance is 3 over a length of 7, giving about 57.14; two
            // empty strings give 100, and null input throws.
            double pct = (1.0 - (dist / (double)maxLen)) * 100.0;
            return pct ;
        }
    }
}
