/*
 * Turns one character into text that can sit in an HTML page: the ampersand, the angle brackets, a
 * set of accented letters and symbols, and a few punctuation marks become character references,
 * while every other character comes back unchanged as a one-character string.
 */
using System;

namespace Windows_Mobile_Wiki {
    /// <summary>
    /// A long switch statement to convert some supported
    /// characters into HTML character references
    /// </summary>
    class HTMLCodeConverter {
        /// <summary>
        /// Handles exactly one character and keeps no state, so escaping a whole text takes one
        /// call per character with the results joined in the same order.
        /// </summary>
        public static String convertCharsToHTMLCode(char input) {
            switch(input) {
                // The ampersand is escaped so that text typed as "&amp;" by the user shows
                // literally instead of being read by the browser as the start of a reference.
                case '&': return "&#38;";
                // For these Latin-1 letters the number in the reference is the character's code
                // point, e.g. 'À' is U+00C0, which is 192, giving "&#192;"; codes 215 and 247 have
                // no case, so those characters fall through to the default.
                case 'À': return "&#192;";
                case 'Á': return "&#193;";
                case 'Â': return "&#194;";
                case 'Ã': return "&#195;";
                case 'Ä': return "&#196;";
                case 'Å': return "&#197;";
                case 'Æ': return "&#198;";
                case 'Ç': return "&#199;";
                case 'È': return "&#200;";
                case 'É': return "&#201;";
                case 'Ê': return "&#202;";
                case 'Ë': return "&#203;";
                case 'Ì': return "&#204;";
                case 'Í': return "&#205;";
                case 'Î': return "&#206;";
                case 'Ï': return "&#207;";
                case 'Ð': return "&#208;";
                case 'Ñ': return "&#209;";
                case 'Ò': return "&#210;";
                case 'Ó': return "&#211;";
                case 'Ô': return "&#212;";
                case 'Õ': return "&#213;";
                case 'Ö': return "&#214;";
                case 'Ø': return "&#216;";
                case 'Ù': return "&#217;";
                case 'Ú': return "&#218;";
                case 'Û': return "&#219;";
                case 'Ü': return "&#220;";
                case 'Ý': return "&#221;";
                case 'Þ': return "&#222;";
                case 'ß': return "&#223;";
                case 'à': return "&#224;";
                case 'á': return "&#225;";
                case 'â': return "&#226;";
                case 'ã': return "&#227;";
                case 'ä': return "&#228;";
                case 'å': return "&#229;";
                case 'æ': return "&#230;";
                case 'ç': return "&#231;";
                case 'è': return "&#232;";
                case 'é': return "&#233;";
                case 'ê': return "&#234;";
                case 'ë': return "&#235;";
                case 'ì': return "&#236;";
                case 'í': return "&#237;";
                case 'î': return "&#238;";
                case 'ï': return "&#239;";
                case 'ð': return "&#240;";
                case 'ñ': return "&#241;";
                case 'ò': return "&#242;";
                case 'ó': return "&#243;";
                case 'ô': return "&#244;";
                case 'õ': return "&#245;";
                case 'ö': return "&#246;";
                case 'ø': return "&#248;";
                case 'ù': return "&#249;";
                case 'ú': return "&#250;";
                case 'û': return "&#251;";
                case 'ü': return "&#252;";
                case 'ý': return "&#253;";
                case 'þ': return "&#254;";
                case 'ÿ': return "&#255;";
                // Symbols from the same Latin-1 block follow the same rule, e.g. '©' is U+00A9 =
                // 169; code points in this block that have no case here are returned as they are.
                case '¡': return "&#161;";
                case '¢': return "&#162;";
                case '£': return "&#163;";
                case '¤': return "&#164;";
                case '¥': return "&#165;";
                case '§': return "&#167;";
                case '¨': return "&#168;";
                case '©': return "&#169;";
                case '®': return "&#174;";
                // Angle brackets are escaped so they display as characters instead of opening or
                // closing an HTML tag.
                case '>': return "&#62;";
                case '<': return "&#60;";
                case '“': return "&#147;";
                case '„': return "&#132;";
                case '`': return "&#96;";
                // The euro sign is the only case that yields a named entity rather than a numeric
                // one.
                case '€': return "&euro;";
                // Concatenating with the empty string turns the char into a string, e.g. 'a' gives
                // "a".
                default: return ""+input;
            }
        }
    }
}
