/*
 * Formats money amounts for display and parses such text back into numbers.
 */
using System;
using System.Collections.Generic;

namespace NortaTor.Classes
{
	public static class Lova
	{
		/// <summary>
		/// Amounts below the threshold are rounded to whole units; otherwise they are shown in
		/// thousands with a "k". For example, 12,345,678 becomes "12346k", or "€ 12346k" when the
		/// sign is "€".
		/// </summary>
		public static string ToString(double lova, string currecySign = null, double maxBezZaokruzivanja = 10000000)
		{
			if (currecySign != null) currecySign += " ";

			if (lova < maxBezZaokruzivanja)
				return string.Format("{0}{1}", currecySign, Math.Round(lova));
			else
				return string.Format("{0}{1}k", currecySign, Math.Round(lova / 1000));
		}

		/// <summary>
		/// NaN is returned as its own text; amounts below 10 keep two decimals (3.456 becomes
		/// 3.46), and others are rounded (25.6 becomes 26).
		/// </summary>
		public static string ToStringMojaLova(double lova)
		{
			if (double.IsNaN(lova)) return lova.ToString();

			string currecySign = UserSettings.CurrencySign;
			if (currecySign != null) currecySign += " ";
			return string.Format("{0}{1}", currecySign, Math.Round(lova, lova < 10 ? 2 : 0));
		}

		/// <summary>
		/// A trailing "k" is replaced by three zeros, so "12k" and "12 k" both parse as 12000.
		/// </summary>
		public static double FromString(string strLova)
		{
			if (strLova.EndsWith("k"))
				strLova = strLova.Remove(strLova.Length - 1).TrimEnd() + "000";
			return Double.Parse(strLova);
		}
	}
}
