using System;

namespace TMPro
{
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        /// <summary>
        /// Accepts ASCII digits only, inserts each at the caret and moves the caret past it.
        /// Returning '\0' rejects any other character.
        /// </summary>
        public override char Validate(ref string text, ref int pos, char ch)
        {
            if (ch >= '0' && ch <= '9')
            {
                text = text.Insert(pos, ch.ToString());
                pos++;
                return ch;
            }
            return '\0';
        }
    }
}
