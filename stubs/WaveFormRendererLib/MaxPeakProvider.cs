// Stand-in for WaveFormRendererLib (from NAudio's WaveFormRenderer sample): MaxPeakProvider reads an
// NAudio sample stream window by window and gives each window's lowest and highest sample as a PeakInfo.
using System;
using NAudio.Wave;

namespace WaveFormRendererLib
{
    /// <summary>The lowest and highest sample of one window.</summary>
    public class PeakInfo
    {
        public PeakInfo(float min, float max)
        {
            Min = min;
            Max = max;
        }

        public float Min { get; }
        public float Max { get; }
    }

    /// <summary>Peaks of consecutive windows of a sample stream (interleaved channels count as samples).</summary>
    public class MaxPeakProvider
    {
        ISampleProvider provider;
        float[] buffer = new float[0];

        /// <summary>Reads from <paramref name="provider"/>; each peak covers <paramref name="samplesPerPeak"/> samples.</summary>
        public void Init(ISampleProvider provider, int samplesPerPeak)
        {
            this.provider = provider;
            buffer = new float[Math.Max(0, samplesPerPeak)];
        }

        /// <summary>The peak of the next window; (0, 0) once the stream is used up.</summary>
        public PeakInfo GetNextPeak()
        {
            var count = 0;
            while (provider != null && count < buffer.Length)
            {
                var read = provider.Read(buffer, count, buffer.Length - count);
                if (read <= 0)
                    break;
                count += read;
            }
            if (count == 0)
                return new PeakInfo(0, 0);
            float min = buffer[0], max = buffer[0];
            for (int i = 1; i < count; i++)
            {
                if (buffer[i] < min) min = buffer[i];
                if (buffer[i] > max) max = buffer[i];
            }
            return new PeakInfo(min, max);
        }
    }
}
