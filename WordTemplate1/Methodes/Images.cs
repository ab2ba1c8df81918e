/*
 * Decides whether a file extension names an image by lowercasing it and checking it against a
 * fixed list of three extensions.
 */
using System;
using System.Linq;

namespace WordTemplate1.Methodes
{
    public class Images
    {
        static private string[] Extention = { ".png", ".jpg", ".gif" };


        /// <summary>
        /// The leading dot is required: ".PNG" becomes ".png" and returns true, while "png" returns
        /// false.
        /// </summary>
        public static bool IsImage(string extention)
        {
            if (Extention.Contains(extention.ToLower()))
                return true;

            return false;
        }
    }
}
