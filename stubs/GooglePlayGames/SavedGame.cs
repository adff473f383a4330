// Stand-in for the Google Play Games saved games (GooglePlayGames.BasicApi.SavedGame): each slot is a
// file under Application.persistentDataPath/SavedGames, so a later start reads it back. Every answer
// comes on a later frame, and only to a signed-in player; writes and reads are recorded in SdkLog as
// "gpg: saved game <name> written (<n> bytes, "<description>")" and "gpg: saved game <name> read (<n> bytes)".
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus { Success = 1, AuthenticationError = -3 }

    public enum ConflictResolutionStrategy { UseUnmerged }

    public interface ISavedGameMetadata
    {
        /// <summary>When the slot was last written, in UTC (the Unix epoch for a slot never written).</summary>
        DateTime LastModifiedTimestamp { get; }
    }

    public struct SavedGameMetadataUpdate
    {
        internal string description;

        public struct Builder
        {
            string description;

            public Builder WithUpdatedDescription(string description)
            {
                this.description = description;
                return this;
            }

            public SavedGameMetadataUpdate Build() { return new SavedGameMetadataUpdate { description = description }; }
        }
    }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
    }

    class SavedGameMetadata : ISavedGameMetadata
    {
        internal readonly string filename;

        /// <summary>The slot as it is on disk now.</summary>
        internal SavedGameMetadata(string filename)
        {
            this.filename = filename;
            LastModifiedTimestamp = File.Exists(Path) ? File.GetLastWriteTimeUtc(Path) : DateTime.UnixEpoch;
        }

        internal string Path { get { return System.IO.Path.Combine(Application.persistentDataPath, "SavedGames", filename); } }

        public DateTime LastModifiedTimestamp { get; }
    }

    class SavedGameClient : ISavedGameClient
    {
        readonly ILocalUser user;

        internal SavedGameClient(PlayGamesPlatform platform) { user = platform.localUser; }

        /// <summary>Runs the job on the next frame if the player is still signed in, else answers AuthenticationError.</summary>
        void Answer<T>(Func<T> job, Action<SavedGameRequestStatus, T> callback)
        {
            Engine.Later(() =>
            {
                if (!user.authenticated) { callback(SavedGameRequestStatus.AuthenticationError, default(T)); return; }
                T result = job();
                callback(SavedGameRequestStatus.Success, result);
            });
        }

        public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            Answer<ISavedGameMetadata>(() => new SavedGameMetadata(filename), callback);
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            SavedGameMetadata slot = (SavedGameMetadata)metadata;
            Answer<ISavedGameMetadata>(() =>
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(slot.Path));
                File.WriteAllBytes(slot.Path, updatedBinaryData);
                SdkLog.Add("gpg: saved game " + slot.filename + " written (" + updatedBinaryData.Length + " bytes, \"" + updateForMetadata.description + "\")");
                return new SavedGameMetadata(slot.filename);
            }, callback);
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            SavedGameMetadata slot = (SavedGameMetadata)metadata;
            Answer(() =>
            {
                byte[] data = File.Exists(slot.Path) ? File.ReadAllBytes(slot.Path) : new byte[0];
                SdkLog.Add("gpg: saved game " + slot.filename + " read (" + data.Length + " bytes)");
                return data;
            }, completedCallback);
        }
    }
}
