using UnityEngine;


namespace TMPro
{
    [System.Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        // Custom text input validation function for Digits (0 - 9)
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // 0x30 to 0x39 are the ASCII digits. The digit is always appended at the end, whatever
            // pos was. Returning 0 rejects the character.
            if (ch >= 0x30 && ch <= 0x39)
            {
                text = text + ch;
                pos += 1;
                return ch;
            }

            return (char)0;
        }
    }
    
    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        //Custom text input validation function for phone numbers to conform to (000) 000-0000
        public override char Validate (ref string text, ref int pos, char ch)
        {
            // Logs on every keystroke.
            Debug.Log ("Trying to validate...");

            if (ch < 0x30 || ch > 0x39)
                // If the char that has been inputted is not one of the digits
                return (char)0;

            // Only the case equal to the current length writes text; earlier cases only move pos.
            // So the digit is always appended at the end, with separators added as needed, and the
            // caret ends after it.
            int length = text.Length;
            // Iterate through the characters of the text box to determine where to place the char
            for (int i = 0; i < length + 1; i++) 
            {
                switch(i)
                {
                    // 0 and 1 are for the "(" and the first digit, allow for either one to not exist
                    case 0:
                        if (i == length) {
                            // Empty text gets the opening bracket first: "5" becomes "(5".
                            text = "(" + ch;
                        }
                        pos = 2;
                        continue;
                    case 1:
                        if (i == length) {
                            text = text + ch;
                        }
                        pos = 2;
                        continue;
                    // 2 is for text existing up to and including "("
                    case 2:
                        if (i == length) {
                            text = text + ch;
                        }
                        pos = 3;
                        continue;

                    // 3-6 are for numbers/text that exist up to and including ")" and the numbers following it
                    case 3:
                        if (i == length) {
                            // The third digit closes the area code: "(12" plus "3" gives "(123) ",
                            // caret at 6.
                            text = text + ch +") ";
                        }
                        pos = 6;
                        continue;
                    case 4:
                        if (i == length) {
                            // A length of 4 means ") " is missing, so it is added before the
                            // digit.
                            text = text + ") "+ch;
                        }
                        pos = 7;
                        continue;
                    case 5:
                        if (i == length) {
                            text = text + " "+ch;
                        }
                        pos = 7;
                        continue;
                    case 6:
                        if (i == length) {
                            text = text + ch;
                        }
                        pos = 7;
                        continue;
                    
                    // 7 - 9 are for the next three digits
                    case 7:
                        if (i == length) {
                            text = text + ch;
                        }
                        pos = 8;
                        continue;
                    case 8:
                        if (i == length) {
                            // The sixth digit adds the dash: "(123) 45" plus "6" gives "(123)
                            // 456-".
                            text = text + ch + "-";
                        }
                        pos = 10;
                        continue;
                    case 9:
                        if (i == length) {
                            // A length of 9 means the dash is missing, so it is added before the
                            // digit.
                            text = text + "-" + ch;
                        }
                        pos = 11;
                        continue;

                    // 10 - 13 are for the last four digits of the phone number
                    case 10:
                        if (i == length) {
                            text = text + ch;
                        }
                        pos = 11;
                        continue;
                    case 11:
                        if (i == length) {
                            text = text + ch;
                        }
                        pos = 12;
                        continue;
                    case 12:
                        if (i == length) {
                            text = text + ch;
                        }
                        pos = 13;
                        continue;
                    case 13:
                        if (i == length) {
                            text = text + ch;
                        }
                        // Complete number is 14 characters, e.g. "(123) 456-7890". Longer text
                        // matches no case, so the text is left unchanged, but ch is still
                        // returned.
                        pos = 14;
                        continue;
            
                }
            }

            return ch;
        }
    }
}
