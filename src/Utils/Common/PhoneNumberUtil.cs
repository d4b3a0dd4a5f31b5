/*
 * Splits a phone number into country code, area code, local number and extension with
 * libphonenumber. If parsing fails, it falls back to a digits-only local number and no area code
 * or extension.
 */
using System.Linq;
using System.Text.RegularExpressions;
using PhoneNumbers;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// Splits a phone number into its parts with libphonenumber; an explicit "(area)" is kept as the
    /// area code, so "+CC (AREA) LOCAL xEXT" (PhoneNumber.FullNumber) reads back as written.
    /// </summary>
    public static class PhoneNumberUtil
    {
        public static (string countryCode, string areaCode, string localNumber, string extension) Parse(string number, string defaultCountryCode)
        {
            var util = PhoneNumbers.PhoneNumberUtil.GetInstance();
            string code = (defaultCountryCode ?? "").Trim().TrimStart('+');
            // A numeric default such as "+44" is turned into a region through its country code,
            // and an empty one asks for country code 0. Any other default, such as "gb", is taken
            // as a region code and uppercased.
            string region = code.All(char.IsDigit) ? util.GetRegionCodeForCountryCode(code.Length > 0 ? int.Parse(code) : 0) : code.ToUpperInvariant();
            try
            {
                PhoneNumber parsed = util.Parse(number, region);
                string national = util.GetNationalSignificantNumber(parsed);
                int length = util.GetLengthOfNationalDestinationCode(parsed);
                // An area written in parentheses replaces libphonenumber's destination-code length
                // only when the national number starts with it. For example, "(20) 1234 5678" with
                // national number 2012345678 gives area 20 and local 12345678.
                Match area = Regex.Match(number, @"\((\d+)\)");
                if (area.Success && national.StartsWith(area.Groups[1].Value))
                {
                    length = area.Groups[1].Length;
                }
                return (parsed.CountryCode.ToString(), national.Substring(0, length), national.Substring(length), parsed.Extension ?? "");
            }
            catch (NumberParseException)
            {
                // The country code comes from the region, or is the raw default when the region
                // has none.
                int country = util.GetCountryCodeForRegion(region);
                return (country == 0 ? code : country.ToString(), "", new string(number.Where(char.IsDigit).ToArray()), "");
            }
        }
    }
}
