/// <summary>
/// Writes a whole number in English words separated by single spaces, with no hyphen and no "and",
/// since the letter alphabet holds only a-z, space and digits: 2005 is "two thousand five".
/// </summary>
public class NumberConverter {

	private static readonly string[] ones = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine",
		"ten", "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
	private static readonly string[] tens = { "", "", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };
	private static readonly string[] scales = { "", " thousand", " million", " billion" };

	public string changeNumericToWords(int number) {
		if (number == 0) return "zero";
		string words = "";
		// Groups of three digits from the lowest up; an empty group adds no scale word.
		for (int scale = 0; number > 0; scale++, number /= 1000) {
			int group = number % 1000;
			if (group != 0) words = (GroupToWords(group) + scales[scale] + " " + words).Trim();
		}
		return words;
	}

	private string GroupToWords(int group) {
		string words = group >= 100 ? ones[group / 100] + " hundred " : "";
		int rest = group % 100;
		if (rest >= 20) words += tens[rest / 10] + (rest % 10 != 0 ? " " + ones[rest % 10] : "");
		else if (rest > 0) words += ones[rest];
		return words.Trim();
	}
}
