/*
 * Declares a voice recorder for one clip: recording, playback and deletion, a callback raised when
 * playback finishes, permission and file checks, and reading the clip's bytes.
 */
using System;

namespace Core.DependencyServices
{
    public interface IRecorder
    {
        void StartRecord(bool start);
        void Play();
        void Stop();
        bool Delete();
        int GetVoiceLength();
        Action OnFinishedPlaying
        {
            get;
            set;
        }
        void ReleaseMedia();
        bool SetRecordPermission();
        byte[] ReadVoiceRecordFromDisk();
        bool IfFileExists();
        double GetVoiceDuration();
    }
}
