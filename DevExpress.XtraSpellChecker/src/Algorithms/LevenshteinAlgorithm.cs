/*
 * Computes a case-insensitive edit distance between two strings with a dynamic-programming table.
 * An insert, a delete or a substitution each costs one, and letters that are equal after
 * culture-aware lowering cost nothing.
 */
using System;
using System.Globalization;
namespace DevExpress.XtraSpellChecker.Algorithms {
	public class LevenshteinAlgorithm {
		static int DeleteCost(string x, int xi) { return 1; }
		static int InsertCost(string x, int xi) { return 1; }
		static int SubstitutionCost(string x, int pos1, string y, int pos2, CultureInfo culture) {
			return (Char.ToLower(x[pos1], culture) == Char.ToLower(y[pos2], culture)) ? 0 : 1;
		}
		public static int Min(int x1, int x2, int x3) {
			return Math.Min(Math.Min(x1, x2), x3);
		}
		public static int CalcDistance(string x, string y, CultureInfo culture) {
			return CalcAlignmentMatrix(x, y, culture)[x.Length, y.Length];
		}
		/// <summary>
		/// Cell [i, j] holds the distance between the first i characters of x and the first j
		/// characters of y, so the bottom-right cell is the full distance; "cat" against "Cut" ends
		/// at 1.
		/// </summary>
		public static int[,] CalcAlignmentMatrix(string x, string y, CultureInfo culture) {
			int n = x.Length;
			int m = y.Length;
			int[,] matrix = new int[n + 1, m + 1];
			matrix[0, 0] = 0;
			// The first row and the first column count pure insertions or deletions from an empty
			// prefix.
			for(int i = 0; i < m; i++) {
				matrix[0, i + 1] = matrix[0, i] + InsertCost(y, i);
			}
			for(int i = 0; i < n; i++) {
				matrix[i + 1, 0] = matrix[i, 0] + DeleteCost(x, i);
				for(int j = 0; j < m; j++) {
					matrix[i + 1, j + 1] = Min(matrix[i, j] + SubstitutionCost(x, i, y, j, culture),
												matrix[i, j + 1] + DeleteCost(x, i),
												matrix[i + 1, j] + InsertCost(y, j));
				}
			}
			return matrix;
		}
	}
}
