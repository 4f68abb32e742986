using System.Collections.Generic;
using Spring.Comms;
using SpringSocial.Friends;
using SpringSocial.Party;
using SpringSocial.ServerQuery;
using SpringSocial.ServerQuery.Inbox;

namespace SpringSocial
{
    /// <summary>
    /// The local player: linked accounts, skipped sign-ins, inbox, friends and parties. Saved in
    /// blocks that SocialManagerMain reads back according to the save's version.
    /// </summary>
    public class UserData
    {
        public SocialPairContainer socialpaircontainer = new SocialPairContainer();

        // A field, because SocialManagerMain passes it by ref.
        public bool HasSubAccountToRegisterOnServer;

        public PendingSendableMessages pendingsandablemessages = new PendingSendableMessages();
        public ReceivedPixMessages pixmessages = new ReceivedPixMessages();
        public List<ConnectedPlayer> connectedPlayers = new List<ConnectedPlayer>();
        public PartyLists Partylists = new PartyLists();

        List<SocialType> SkippedSignIns = new List<SocialType>();

        // Best progress already reported, per social type and achievement ID.
        Dictionary<SocialType, Dictionary<string, float>> AchievementProgress = new Dictionary<SocialType, Dictionary<string, float>>();

        public SocialPair GetThisSocialPair(SocialType socialtype, out bool HasThisSocial)
        {
            return socialpaircontainer.GetThisSocialPair(socialtype, out HasThisSocial);
        }

        public bool HasPixID()
        {
            bool HasPix = false;
            socialpaircontainer.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);
            return HasPix;
        }

        public void SetUpAchievements(List<string> AchievementIDs, SocialType socialtype)
        {
            if (!AchievementProgress.ContainsKey(socialtype))
            {
                AchievementProgress[socialtype] = new Dictionary<string, float>();
            }
            for (int i = 0; i < AchievementIDs.Count; i++)
            {
                if (!AchievementProgress[socialtype].ContainsKey(AchievementIDs[i]))
                {
                    AchievementProgress[socialtype][AchievementIDs[i]] = 0;
                }
            }
        }

        /// <summary>
        /// True when the progress is more than was reported before, and records it.
        /// </summary>
        public bool RaiseAchievementProgress(SocialType socialtype, string AchievementID, float progress)
        {
            if (!AchievementProgress.ContainsKey(socialtype))
            {
                AchievementProgress[socialtype] = new Dictionary<string, float>();
            }
            float before = 0;
            AchievementProgress[socialtype].TryGetValue(AchievementID, out before);
            if (progress <= before)
            {
                return false;
            }
            AchievementProgress[socialtype][AchievementID] = progress;
            return true;
        }

        public void TryToGetSocialFromServer(SocialType socialtype, string SelvanexUID)
        {
            ServerQueryManager.TryToGetSocialFromServer(socialtype, SelvanexUID);
        }

        public bool PlayerHasPreviouslySkippedThisSignIn(SocialType socialtype)
        {
            return SkippedSignIns.Contains(socialtype);
        }

        /// <summary>
        /// A sign-in the platform came back from without an account.
        /// </summary>
        public void SkipSignIn(SocialType socialtype)
        {
            if (!SkippedSignIns.Contains(socialtype))
            {
                SkippedSignIns.Add(socialtype);
            }
        }

        /// <summary>
        /// The player asked to sign in again, so an earlier skip no longer stands.
        /// </summary>
        public void ResignIn(SocialType socialtype)
        {
            SkippedSignIns.Remove(socialtype);
        }

        /// <summary>
        /// Every linked platform account the server does not know yet and has not refused (the client
        /// account is the server's own).
        /// </summary>
        public List<SocialType> GetSocialsNotRegisteredOnServer(ref bool HasSubAccountToRegister)
        {
            List<SocialType> notregistered = new List<SocialType>();
            List<SocialType> socials = socialpaircontainer.GetAllAvaialbleSocials();
            for (int i = 0; i < socials.Count; i++)
            {
                bool HasThisSocial = false;
                SocialPair pair = socialpaircontainer.GetThisSocialPair(socials[i], out HasThisSocial);
                if (socials[i] != SocialType.SelvanexClient && !pair.RegisteredWithServer && !pair.RefusedByServer)
                {
                    notregistered.Add(socials[i]);
                }
            }
            HasSubAccountToRegister = notregistered.Count > 0;
            return notregistered;
        }

        public void GetMyDisplayName()
        {
            bool HasPix = false;
            SocialPair pix = socialpaircontainer.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);
            if (HasPix)
            {
                ServerQueryManager.TryToGetDisplayName(pix.UID);
            }
        }

        public void SaveSocials(SEngine.Writer writer)
        {
            socialpaircontainer.SaveSocialPairs(writer);
        }

        public void LoadSocials(SEngine.Reader reader, int version, bool IsCloudSaveComparrisonLoad)
        {
            socialpaircontainer.LoadSocialPairs(reader);
        }

        // V1: the display name and whether the server has it.
        public void SaveV1(SEngine.Writer writer)
        {
            writer.WriteString("u1", socialpaircontainer.PrimaryDisplayName);
            writer.WriteBool("u1", socialpaircontainer.DisplayNameHasBeenUploadedToServer);
        }

        public void LoadV1(SEngine.Reader reader, int version)
        {
            reader.ReadString("u1", ref socialpaircontainer.PrimaryDisplayName);
            reader.ReadBool("u1", ref socialpaircontainer.DisplayNameHasBeenUploadedToServer);
        }

        // V2: the sign-ins the player skipped.
        public void SaveV2(SEngine.Writer writer)
        {
            writer.WriteInt("u2", SkippedSignIns.Count);
            for (int i = 0; i < SkippedSignIns.Count; i++)
            {
                writer.WriteInt("u2", (int)SkippedSignIns[i]);
            }
        }

        public void LoadV2(SEngine.Reader reader)
        {
            int count = 0;
            reader.ReadInt("u2", ref count);
            SkippedSignIns.Clear();
            for (int i = 0; i < count; i++)
            {
                int type = 0;
                reader.ReadInt("u2", ref type);
                SkippedSignIns.Add((SocialType)type);
            }
        }

        // V4: the inbox messages kept on the device.
        public void SaveV4(SEngine.Writer writer)
        {
            pixmessages.SaveRecievedMessages(writer);
        }

        public void LoadV4(SEngine.Reader reader, int version)
        {
            pixmessages.LoadRecievedMessages(reader);
        }

        // V5: the IDs of the inbox messages already used.
        public void SaveV5(SEngine.Writer writer)
        {
            pixmessages.SaveConsumedMessages(writer);
        }

        public void LoadV5(SEngine.Reader reader)
        {
            pixmessages.LoadConsumedMessages(reader);
        }

        // V6: the connected players (friends).
        public void SaveV6(SEngine.Writer writer)
        {
            writer.WriteInt("u6", connectedPlayers.Count);
            for (int i = 0; i < connectedPlayers.Count; i++)
            {
                connectedPlayers[i].SaveConnectedPlayer(writer);
            }
        }

        public void LoadV6(SEngine.Reader reader)
        {
            int count = 0;
            reader.ReadInt("u6", ref count);
            connectedPlayers.Clear();
            for (int i = 0; i < count; i++)
            {
                connectedPlayers.Add(new ConnectedPlayer(reader));
            }
        }

        // V7: the parties and clans.
        public void SaveV7(SEngine.Writer writer)
        {
            Partylists.SavePartyLists(writer);
        }

        public void LoadV7(SEngine.Reader reader, int version)
        {
            Partylists.LoadPartyLists(reader);
        }
    }
}
