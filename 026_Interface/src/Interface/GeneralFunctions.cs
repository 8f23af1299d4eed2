using System.Text.RegularExpressions;

namespace ZendaVik.Html5Point.Interface
{
    public class GeneralFunctions
    {
        public static bool IsValidEmail(string strIn)
        { 
            return Regex.IsMatch(strIn, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
        }
    }
}
