/*
 * Reports that fullscreen rendering ended for one video stream, giving the stream id and a flag
 * that is true when the stream is local; both values are fixed at construction.
 */
using System;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Events
{
    public class VideoRenderFullscreenExitedEventArgs : EventArgs
    {
        private int streamId;
        private bool localStream;

		public VideoRenderFullscreenExitedEventArgs(int streamId, bool localStream)
        {
            this.streamId = streamId;
            this.localStream = localStream;
        }

        public int StreamId
        {
            get { return streamId; }
        }

        public bool LocalStream
        {
            get { return localStream; }
        }
    }
}
