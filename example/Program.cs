/*
 * Reads the quality from the first argument, then feeds each later image file through the JPEG
 * stage's subscriber and writes the published bytes to that file's .jpg path.
 */
using System;
using System.Drawing;
using System.IO;
using Masslets;
using Masslets.ImageProcess;

/// <summary>
/// Usage: example QUALITY IMAGE... ; writes each IMAGE's JPEG beside it as .jpg.
/// </summary>
class Program
{
    static void Main(string[] args)
    {
        JPEGCompress stage = new JPEGCompress();
        stage.SetCompressQuality(int.Parse(args[0]));
        string output = null;
        // The lambda captures output, so it writes to whichever path the loop set last.
        stage.DataReadyEvent += (sender, e) =>
        {
            File.WriteAllBytes(output, e.mData);
            Console.WriteLine(output);
        };
        ImageRefReadyEventHandler upstream = ((PtrDataInput)stage).GetSubscriber();
        for (int i = 1; i < args.Length; i++)
        {
            output = Path.ChangeExtension(args[i], ".jpg");
            using (Image im = Image.FromFile(args[i]))
                upstream(null, new ImageEventArgs(im));
        }
    }
}
