/*
 * Appends only the digits 0 to 9 to the text and advances pos by one; any other character is
 * rejected with 0.
 */
namespace TMPro{
    [System.Serializable]
    public class TMP_DigitValidator : TMP_InputValidator 
    {
        public override char Validate(ref string text, ref int pos, char ch) {
            if(ch >= '0' && ch <= '9') {
                text += ch;
                pos += 1;
                return ch;
            }

            return (char)0;
        }
    }
}
