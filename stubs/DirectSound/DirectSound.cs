// Plain stand-in for Managed DirectX sound capture (Microsoft.DirectX.DirectSound), a device that
// is not to be had here: only the members SoundSchnittstelle calls. The capture device reads raw
// PCM bytes from the file that the environment variable WEBPRESENTER_SOUND_FILE names (silence
// after its end), advancing with the elapsed time at the format's byte rate up to the buffer's
// size. Without the variable, making the device fails as on a machine with no microphone.
using System;
using System.IO;

namespace Microsoft.DirectX.DirectSound
{
	public enum WaveFormatTag
	{
		Pcm = 1
	}

	public enum LockFlag
	{
		None = 0
	}

	public struct WaveFormat
	{
		public WaveFormatTag FormatTag;
		public int SamplesPerSecond;
		public short BitsPerSample;
		public short Channels;
		public short BlockAlign;
		public int AverageBytesPerSecond;
	}

	public class CaptureBufferDescription
	{
		public WaveFormat Format;
		public int BufferBytes;
	}

	/// <summary>The playback device; nothing of it is called.</summary>
	public class Device
	{
	}

	public class Capture
	{
		public const string SourceVariable = "WEBPRESENTER_SOUND_FILE";
		internal readonly string source;

		public Capture()
		{
			source = Environment.GetEnvironmentVariable(SourceVariable);
			if (string.IsNullOrEmpty(source))
				throw new InvalidOperationException("No sound capture device found.");
		}
	}

	public class CaptureBuffer
	{
		private readonly CaptureBufferDescription description;
		private readonly Capture capture;
		private DateTime started;
		private int stoppedAt;
		private bool capturing;

		public CaptureBuffer(CaptureBufferDescription description, Capture capture)
		{
			this.description = description;
			this.capture = capture;
		}

		public void Start(bool looping)
		{
			started = DateTime.Now;
			capturing = true;
		}

		public void Stop()
		{
			stoppedAt = Position();
			capturing = false;
		}

		/// <summary>The captured bytes so far: whole frames at the format's byte rate, at most the buffer.</summary>
		public void GetCurrentPosition(out int capturePosition, out int readPosition)
		{
			capturePosition = readPosition = capturing ? Position() : stoppedAt;
		}

		public Array Read(int bufferStartingLocation, Type returnedDataType, LockFlag flag, params int[] ranks)
		{
			byte[] data = new byte[ranks[0]];
			if (description.Format.BitsPerSample == 8)
				for (int i = 0; i < data.Length; i++)
					data[i] = 128;
			using (FileStream file = File.OpenRead(capture.source))
			{
				file.Seek(bufferStartingLocation, SeekOrigin.Begin);
				int read, total = 0;
				while (total < data.Length && (read = file.Read(data, total, data.Length - total)) > 0)
					total += read;
			}
			return data;
		}

		private int Position()
		{
			WaveFormat format = description.Format;
			long bytes = (long)((DateTime.Now - started).TotalSeconds * format.AverageBytesPerSecond);
			bytes = Math.Min(bytes, description.BufferBytes);
			return (int)(bytes - bytes % Math.Max((int)format.BlockAlign, 1));
		}
	}
}
