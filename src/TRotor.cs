/*
 * Substitutes one character for another over ten symbols: the input map is fixed to DEFAULT_ROTOR,
 * and the output map starts as the key and shifts left by one on each RotateCypher. GetCypher
 * finds the index of a character in the input map and returns the output character at that index.
 * SetKey must come first to fill the maps, and SetRotorPosition replays rotations from the saved
 * key copy.
 */
using System;

namespace PFXiConfig
{
    public class TRotor
    {
        public readonly static Char[] DEFAULT_ROTOR = {'1' ,'9' ,'6' ,'2' ,'8' ,'5' ,'3' ,'0' ,'7' ,'4' };
        public const int CIPHER_LENGTH = 10;

        public Char[] ucaRotorMapIn=new char[CIPHER_LENGTH];
        public Char[] ucaRotorMapOut = new char[CIPHER_LENGTH];
        public Char[] ucaRotorMapOutCopy = new char[CIPHER_LENGTH];

        public int iRotorPosition;

 

        public void SetKey(Char[] key)
        {
            // A key of any other length is ignored, leaving the maps and position as they were.
            if (key.Length == CIPHER_LENGTH)
            {
                Array.Copy(DEFAULT_ROTOR, ucaRotorMapIn, CIPHER_LENGTH);
                Array.Copy(key, ucaRotorMapOutCopy, CIPHER_LENGTH);
                Array.Copy(key, ucaRotorMapOut, CIPHER_LENGTH);
                iRotorPosition = 1;

            }

        }

        public void SetRotorPosition(int iPosition)
        {

            // Restores the unrotated key first, so the result depends only on iPosition; a value
            // of 1 or less, or above 10, leaves position 1.
            Array.Copy(ucaRotorMapOutCopy, ucaRotorMapOut, CIPHER_LENGTH);
            iRotorPosition = 1;
            if (iPosition <= CIPHER_LENGTH && iPosition > 1)
            {
                // For iPosition 3 the loop rotates twice, giving position 3 with the key shifted
                // left by two.
                for (int iScank = 1; iScank < iPosition; iScank++)
                {
                    RotateCypher();
                }
            }

        }

        public bool RotateCypher()
        {
            bool bWrapped = false;
            char cTemp;
            

            cTemp = ucaRotorMapOut[0];
            // At position 10 the next call restores the key instead of shifting, so ten rotations
            // bring the map back to its start; only this path returns true.
            if (CIPHER_LENGTH == iRotorPosition)
            {
                iRotorPosition = 1;
                Array.Copy(ucaRotorMapOutCopy, ucaRotorMapOut, CIPHER_LENGTH);
                return (true);
            }
            else
            {
                iRotorPosition = iRotorPosition + 1;
            }


            // Shifts left by one, with the first character moved to the end: a key of 0123456789
            // becomes 1234567890.
            for (int iRss = 0; iRss < (CIPHER_LENGTH - 1); iRss++)
            {
                this.ucaRotorMapOut[iRss] = this.ucaRotorMapOut[iRss + 1];
            }



            this.ucaRotorMapOut[CIPHER_LENGTH - 1] = cTemp;
            return (bWrapped);

        }

        public Char GetCypher(char ch)
        {
            int iScan = 0;
            int iIndex = -1;

            // The scan has no break, so if ch appears more than once the last match wins; a
            // character missing from the input map yields (char)0.
            for (iScan = 0; iScan < CIPHER_LENGTH; iScan++)
            {
                if (ch == this.ucaRotorMapIn[iScan])
                    iIndex = (int)iScan;
            }

            if (iIndex != -1)
                return (this.ucaRotorMapOut[iIndex]);
            else
                return ((char)0);
        }

    }
}
