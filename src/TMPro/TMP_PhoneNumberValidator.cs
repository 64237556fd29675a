/*
 * Builds a phone number in the form (555) 123-4567 one digit at a time and rejects non-digits with
 * 0. The loop visits every index up to the current text length, but only the case equal to that
 * length appends. That case adds the digit plus any bracket, space or hyphen that belongs at that
 * spot. Each earlier pass just overwrites pos, so pos ends with the matching case's value, which
 * always equals the new text length.
 */
namespace TMPro{
    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator {
        public override char Validate(ref string text, ref int pos, char ch) {
            UnityEngine.Debug.Log("Trying to validate...");
            if(ch < '0' || ch > '9') {
                return (char)0;
            }

            int len = text.Length;
            // Running to len inclusive makes the last pass land on case len; for example, "(555)
            // 12" has length 8, so case 8 appends "3-" to give "(555) 123-" with pos 10.
            for(int i = 0; i < len + 1; i++) {
                switch(i) {
                    // For empty text, the first digit arrives with its opening bracket, giving
                    // "(5" and pos 2.
                    case 0:
                        if(i == len) {
                            text += "(" + ch;
                        }
                        pos = 2;
                        break;
                    case 1:
                        if(i == len) {
                            text += ch;
                        }
                        pos = 2;
                        break;
                    case 2:
                        if(i == len) {
                            text += ch;
                        }
                        pos = 3;
                        break;
                    case 3:
                        if(i == len) {
                            text += ch + ") ";
                        }
                        pos = 6;
                        break;
                    // Cases 4, 5 and 9 cover text that stops just before a separator, such as
                    // "(555", where the missing ") " or "-" is written ahead of the digit.
                    case 4:
                        if(i == len) {
                            text += ") " + ch;
                        }
                        pos = 7;
                        break;
                    case 5:
                        if(i == len) {
                            text += " " + ch;
                        }
                        pos = 7;
                        break;
                    case 6:
                        if(i == len) {
                            text += ch;
                        }
                        pos = 7;
                        break;
                    case 7:
                        if(i == len) {
                            text += ch;
                        }
                        pos = 8;
                        break;
                    case 8:
                        if(i == len) {
                            text += ch + "-";
                        }
                        pos = 10;
                        break;
                    case 9:
                        if(i == len) {
                            text += "-" + ch;
                        }
                        pos = 11;
                        break;
                    case 10:
                        if(i == len) {
                            text += ch;
                        }
                        pos = 11;
                        break;
                    case 11:
                        if(i == len) {
                            text += ch;
                        }
                        pos = 12;
                        break;
                    case 12:
                        if(i == len) {
                            text += ch;
                        }
                        pos = 13;
                        break;
                    case 13:
                        if(i == len) {
                            text += ch;
                        }
                        pos = 14;
                        break;
                }
            }

            return ch;
        }
    }
}
