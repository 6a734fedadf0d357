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
					private Capture c;
					private CaptureBufferDescription cpd;
					private WaveFormat fmt;
					private CaptureBuffer cb;
					private bool running;
					private bool noSound;
					
					private static int buffersize;
					private WebPresenter form1;
					
					public virtual void startRecording()
					{
							// When noSound is set, recording is skipped and running stays false.
							if(!noSound)
							{
									// Passing false to Start captures a single pass into the
									// buffer rather than looping.
									cb.Start(false);
									running = true;
							}
					}

					public virtual bool isNoSound()
					{
									return noSound;
					}
				}
}
