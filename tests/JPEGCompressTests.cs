/*
 * Tests the JPEG stage by pushing generated bitmaps in through its PtrDataInput subscriber and
 * collecting each published byte array in m_received through Receive. xUnit builds a new instance
 * for each test, so each test starts with a fresh stage and an empty list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Masslets;
using Masslets.ImageProcess;
using Xunit;

public class JPEGCompressTests
{
    readonly JPEGCompress m_stage = new JPEGCompress();
    readonly List<byte[]> m_received = new List<byte[]>();

    void Receive(object sender, MassletEventArgs e)
    {
        m_received.Add(e.mData);
    }

    /// <summary>
    /// Delivers a patterned image as upstream would, through the handler from GetSubscriber.
    /// </summary>
    void Deliver(int width, int height)
    {
        Bitmap bmp = new Bitmap(width, height);
        for (int x = 0; x < width; x++)
            for (int y = 0; y < height; y++)
                bmp.SetPixel(x, y, Color.FromArgb(x * 7 % 256, y * 13 % 256, x * y % 256));
        ((PtrDataInput)m_stage).GetSubscriber()(this, new ImageEventArgs(bmp));
    }

    [Fact]
    public void CompressesDeliveredImageToJpegOfSameSize()
    {
        m_stage.DataReadyEvent += Receive;
        PtrDataInput input = m_stage;
        // Checks that repeated calls to GetSubscriber return the same handler object.
        Assert.Same(input.GetSubscriber(), input.GetSubscriber());
        Deliver(40, 30);
        Image decoded = Image.FromStream(new MemoryStream(Assert.Single(m_received)));
        Assert.Equal(new Size(40, 30), decoded.Size);
    }

    [Fact]
    public void DeliversOnlyWhileSubscribed()
    {
        // Of the four deliveries, only the one after AddSubscriber(Receive, true) is expected to
        // reach Receive; passing false, and adding then removing through the event, are expected
        // to leave it unsubscribed.
        Deliver(8, 8);
        DataOutput output = m_stage;
        output.AddSubscriber(Receive, true);
        Deliver(8, 8);
        output.AddSubscriber(Receive, false);
        Deliver(8, 8);
        m_stage.DataReadyEvent += Receive;
        m_stage.DataReadyEvent -= Receive;
        Deliver(8, 8);
        Assert.Single(m_received);
    }

    [Fact]
    public void LowerQualityGivesFewerBytes()
    {
        m_stage.DataReadyEvent += Receive;
        m_stage.SetCompressQuality(10);
        Deliver(64, 64);
        m_stage.SetCompressQuality(95);
        Deliver(64, 64);
        Assert.True(m_received[0].Length < m_received[1].Length);
    }

    [Fact]
    public void StartsAndStopsAsMasslet()
    {
        Masslet stage = m_stage;
        Assert.True(stage.Start());
        Assert.True(stage.Stop());
    }
}
