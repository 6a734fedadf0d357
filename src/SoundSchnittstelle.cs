/*
 * Records microphone sound through DirectSound as 16-bit mono PCM at 22050 samples per second and
 * saves it as a WAV file. The constructor builds the wave format and one capture buffer; if any of
 * those steps throws, noSound is set and the other two methods then do nothing. startRecording
 * must come before stopRecording. stopRecording returns at once unless running is true; otherwise
 * it stops the buffer, reads the bytes captured from its start and writes a 44-byte header
 * followed by those bytes.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectSound;

namespace eLearning
{
			/**
			* public class SoundSchnittstelle
			*/
			public class SoundSchnittstelle
			{
					
					private Device dev;
					private int sampleRate, channels, bitsPerSample, bytesPerSample, bytesPerSec, dataLength, headerLength;
					private Capture capture;
					private CaptureBufferDescription cpd;
					private WaveFormat fmt;
					private CaptureBuffer cb;
					private bool running;
					private bool noSound;
					
					private static int buffersize;
					private WebPresenter form1;

					public SoundSchnittstelle(WebPresenter form1)
					{
							this.form1 = form1;
							sampleRate = 22050;
							channels = 1;
							bitsPerSample = 16;
							bytesPerSample = bitsPerSample / 8;
							// With these settings one second takes 22050 × 1 × 2 = 44100 bytes, so
							// the buffer below holds 44100 × 600 = 26,460,000 bytes.
							bytesPerSec = sampleRate * channels * bytesPerSample;
							headerLength = 44;
							// Ten minutes of sound; the capture runs a single pass and ends when it is full.
							buffersize = bytesPerSec * 600;
							try
							{
									capture = new Capture();
									fmt = new WaveFormat();
									fmt.FormatTag = WaveFormatTag.Pcm;
									fmt.SamplesPerSecond = sampleRate;
									fmt.Channels = (short)channels;
									fmt.BitsPerSample = (short)bitsPerSample;
									fmt.BlockAlign = (short)(channels * bytesPerSample);
									fmt.AverageBytesPerSecond = bytesPerSec;
									cpd = new CaptureBufferDescription();
									cpd.Format = fmt;
									cpd.BufferBytes = buffersize;
									cb = new CaptureBuffer(cpd, capture);
							}
							catch (System.Exception)
							{
									// No capture device: the lecture is recorded without sound.
									noSound = true;
							}
					}
					
					public virtual void startRecording()
					{
							if(!noSound)
							{
									cb.Start(false);
									running = true;
							}
					}

					/**
					* ends the capture and writes the captured bytes to fileName as a PCM WAV file
					*/
					public virtual void stopRecording(string fileName)
					{
							if(!running)
									return;
							cb.Stop();
							running = false;
							int capturePosition, readPosition;
							// readPosition marks how far the buffer can be read, so it serves as
							// the count of captured bytes, read from offset 0.
							cb.GetCurrentPosition(out capturePosition, out readPosition);
							dataLength = readPosition;
							byte[] data = (byte[])cb.Read(0, typeof(byte), LockFlag.None, dataLength);
							using (BinaryWriter writer = new BinaryWriter(File.Create(fileName)))
							{
									writer.Write(Encoding.ASCII.GetBytes("RIFF"));
									// The RIFF size counts everything after its own 8 bytes, which
									// is 36 header bytes plus the data; one minute of sound gives
									// 36 + 2,646,000 = 2,646,036.
									writer.Write(headerLength - 8 + dataLength);
									writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
									writer.Write(16);
									writer.Write((short)WaveFormatTag.Pcm);
									writer.Write((short)channels);
									writer.Write(sampleRate);
									writer.Write(bytesPerSec);
									writer.Write((short)(channels * bytesPerSample));
									writer.Write((short)bitsPerSample);
									writer.Write(Encoding.ASCII.GetBytes("data"));
									writer.Write(dataLength);
									writer.Write(data);
							}
					}

					public virtual bool isNoSound()
					{
									return noSound;
					}
				}
}
