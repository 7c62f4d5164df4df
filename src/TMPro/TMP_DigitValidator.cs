using System;

namespace TMPro
{
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        /// <summary>
        /// Accepts ASCII digits only and moves the caret past each one. Returning '\0' rejects any
        /// other character.
        /// </summary>
        public override char Validate(ref string text, ref int pos, char ch)
        {
            if (ch >= '0' && ch <= '9')
            {
                pos++;
                return ch;
            }
            return '\0';
        }
    }
}
