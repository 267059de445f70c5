/*
 * Static validation helpers called by the DTO setters, plus two utilities: the current request
 * path and an MD5 hex digest. The validators are stateless regex or length tests that return bool,
 * and they throw on null instead of returning false.
 */
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Security.Cryptography;


namespace DevKit.Core
{
    public class Function
    {
        public static bool checkEmail(string sEmail)
        {
            return (Regex.IsMatch(sEmail, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$"));
        }
        /// <summary>
        /// Builds ^([0-9]{L,R})$ from the bounds: ("0571", 1, 4) matches, and L = 0 lets "" match.
        /// </summary>
        public static bool checkNumber(string sNumber, int iLeft, int iRight)
        {
            return (Regex.IsMatch(sNumber, "^([0-9]{" + iLeft + "," + iRight + "})$"));
        }
        public static bool checkLength(string sString, int iLeft, int iRight)
        {
            if (sString.Length >= iLeft && sString.Length <= iRight)
                return true;
            else
                return false;
        }
        public static bool checkDomain(string sDomain)
        {
            return (Regex.IsMatch(sDomain, @"^[0-9a-z]+[0-9a-z\.-]+\.+[a-z]+$"));
        }
        /// <summary>
        /// checkEnglish2 differs only by also admitting '&amp;', ';' and '|'; both match "" because
        /// of the trailing *.
        /// </summary>
        public static bool checkEnglish(string sEnglish)
        {
            return (Regex.IsMatch(sEnglish, @"^([0-9]|[A-Z]|[a-z]| |~|!|@|#|\$|%|\^|\*|\(|\)|_|\+|\\||`|\-|\\|\{|\}|\[|\]|:|'|<|>|\?|\,|\.|/)*$"));
        }
        public static bool checkEnglish2(string sEnglish)
        {
            return (Regex.IsMatch(sEnglish, @"^([0-9]|[A-Z]|[a-z]| |~|!|@|#|\$|%|\^|&|\*|\(|\)|_|\+|\||`|\-|\\|\{|\}|\[|\]|:|;|'|<|>|\?|\,|\.|/)*$"));
        }

        public static bool checkIP(string sIP)
        {
            return (Regex.IsMatch(sIP, @"^[0-9\.]{7,15}$"));
        }

        /// <summary>
        /// Needs a live ASP.NET request, since HttpContext.Current is null outside one.
        /// </summary>
        public static string getUrl()
        {
            return HttpContext.Current.Request.Url.PathAndQuery;
        }

        /// <summary>
        /// Encoding.Default follows the machine's code page, so non-ASCII input can hash
        /// differently across machines. The result is 32 lowercase hex characters.
        /// </summary>
        public static string MD5Encrypt(string sStr)
        {
            MD5 md5 = MD5.Create();

            byte[] source = md5.ComputeHash(Encoding.Default.GetBytes(sStr));

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < source.Length; i++)
            {
                sb.AppendFormat("{0:x2}", source[i]);
            }

            return sb.ToString();
        }
    }
}
