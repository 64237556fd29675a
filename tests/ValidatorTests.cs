/*
 * Checks two input validators by typing characters one at a time through a helper that carries the
 * text and caret from each call to the next, and by calling Validate directly where the returned
 * character matters.
 */
using TMPro;
using Xunit;

public class ValidatorTests
{
    // Types the keys as the input field does: text and caret go by ref and are kept as they come back.
    static (string, int) Type(TMP_InputValidator validator, string keys, string text = "")
    {
        // The caret starts after any preset text, so each key is typed at the end.
        int pos = text.Length;
        foreach (char key in keys)
        {
            validator.Validate(ref text, ref pos, key);
        }
        return (text, pos);
    }

    [Fact]
    public void DigitValidatorTakesDigitsAndRefusesTheRest()
    {
        var digits = new TMP_DigitValidator();
        Assert.Equal(("42", 2), Type(digits, "4a2"));
        string text = "4";
        int pos = 1;
        // A refused key comes back as the null character.
        Assert.Equal((char)0, digits.Validate(ref text, ref pos, 'a'));
    }

    [Fact]
    public void PhoneValidatorFormatsTenDigits()
    {
        Assert.Equal(("(555) 123-4567", 14), Type(new TMP_PhoneNumberValidator(), "5551234567"));
    }

    [Fact]
    public void PhoneValidatorRefusesNonDigitsPutsBackDeletedSeparatorsAndStopsAt14()
    {
        var phone = new TMP_PhoneNumberValidator();
        string text = "(555";
        int pos = 4;
        // A separator typed by hand is refused and the text is left unchanged.
        Assert.Equal((char)0, phone.Validate(ref text, ref pos, '-'));
        Assert.Equal("(555", text);
        Assert.Equal(("(555) 1", 7), Type(phone, "1", "(555"));
        // The result matches the one from "(555", so a missing ") " is put back before the digit.
        Assert.Equal(("(555) 1", 7), Type(phone, "1", "(555)"));
        Assert.Equal(("(555) 123-4", 11), Type(phone, "4", "(555) 123"));
        // A fifteenth character is dropped, and the text and caret stay at 14.
        Assert.Equal(("(555) 123-4567", 14), Type(phone, "8", "(555) 123-4567"));
    }
}
