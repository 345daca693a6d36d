/*
 * Makes short random passwords from letters and digits using a cryptographic random source, and
 * can draw a string onto a small image file. NextInt gives evenly spread values below a bound,
 * RandomString and RandomNumber build the parts from it, and the two public generators join
 * lowercase letters, a three-digit number and uppercase letters.
 */
using System;
using System.Security.Cryptography;

public class RandomPassword
{
    private static RNGCryptoServiceProvider random = new RNGCryptoServiceProvider();

    static int NextInt(int exclusiveMax)
    {
        if (exclusiveMax <= 1)
            return 0;
        byte[] bytes = new byte[4];
        // limit is the largest multiple of exclusiveMax that fits in a uint, and draws at or above
        // it are repeated so every remainder is equally likely; for 26, limit is 4294967274 and
        // the top 22 values are redrawn.
        uint limit = uint.MaxValue - (uint.MaxValue % (uint)exclusiveMax);
        uint value;
        do
        {
            random.GetBytes(bytes);
            value = BitConverter.ToUInt32(bytes, 0);
        } while (value >= limit);
        return (int)(value % (uint)exclusiveMax);
    }

    static int RandomNumber(int min, int max)
    {

        // max is exclusive, so RandomNumber(100, 999) gives 100 to 998, always three digits.
        return min + NextInt(max - min);

    }

    static string RandomString(int size, bool lowerCase)
    {

        System.Text.StringBuilder builder = new System.Text.StringBuilder();

        char ch;

        for (int i = 0; i < size; i++)
        {

            // Adding 65 gives character codes A to Z.
            ch = Convert.ToChar(NextInt(26) + 65);

            builder.Append(ch);

        }
        if (lowerCase)

            return builder.ToString().ToLower();

        return builder.ToString();

    }

    public static string GetPassword()
    {

        System.Text.StringBuilder builder = new System.Text.StringBuilder();

        // The result is one lowercase letter, three digits and one uppercase letter, such as
        // k472Q.
        builder.Append(RandomString(1, true));

        builder.Append(RandomNumber(100, 999));

        builder.Append(RandomString(1, false));

        return builder.ToString();

    }

    public static string GenerateRandomPassword()
    {

        System.Text.StringBuilder builder = new System.Text.StringBuilder();

        // The result is three lowercase letters, three digits and three uppercase letters, such as
        // abc123XYZ.
        builder.Append(RandomString(3, true));

        builder.Append(RandomNumber(100, 999));

        builder.Append(RandomString(3, false));

        return builder.ToString();

    }

    public static void StringToImage(string sValue, string imagePath)
    {
        // Draws sValue in green on a white 150 by 30 bitmap and saves it as a GIF; text wider than
        // the bitmap is cut off.
        System.Drawing.Bitmap image = new System.Drawing.Bitmap(150, 30);
        System.Drawing.Font font = new System.Drawing.Font("Verdana", 16.0F);
        System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image);

        g.Clear(System.Drawing.Color.White);

        System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Green);
        g.DrawString(sValue, font, brush, 0, 0);
        g.Flush();

        image.Save(imagePath, System.Drawing.Imaging.ImageFormat.Gif);
        brush.Dispose();
        g.Dispose();
        font.Dispose();
        image.Dispose();
    }
}
