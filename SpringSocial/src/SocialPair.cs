using System.Collections.Generic;
using Spring.Comms;

namespace SpringSocial
{
    /// <summary>
    /// One linked account: the platform it is on, the player's ID and access token there, and
    /// whether the game server already knows it.
    /// </summary>
    public class SocialPair
    {
        public SocialType socialtype;
        public string UID;
        public string AccessToken;
        public string DisplayName;
        public bool RegisteredWithServer;
        // Not saved: a link the server refused is not asked for again until the account signs in again.
        public bool RefusedByServer;

        public SocialPair(SocialType _socialtype, string _UID, string _AccessToken, string _DisplayName)
        {
            socialtype = _socialtype;
            UID = _UID;
            AccessToken = _AccessToken;
            DisplayName = _DisplayName;
        }

        public string GetAccessToken()
        {
            return AccessToken;
        }

        public void SaveSocialPair(SEngine.Writer writer)
        {
            writer.WriteInt("sp", (int)socialtype);
            writer.WriteString("sp", UID);
            writer.WriteString("sp", AccessToken);
            writer.WriteString("sp", DisplayName);
            writer.WriteBool("sp", RegisteredWithServer);
        }

        public SocialPair(SEngine.Reader reader)
        {
            int type = 0;
            reader.ReadInt("sp", ref type);
            socialtype = (SocialType)type;
            reader.ReadString("sp", ref UID);
            reader.ReadString("sp", ref AccessToken);
            reader.ReadString("sp", ref DisplayName);
            reader.ReadBool("sp", ref RegisteredWithServer);
        }
    }

    /// <summary>
    /// At most one pair per social type, plus the display name the player goes by everywhere.
    /// </summary>
    public class SocialPairContainer
    {
        List<SocialPair> socialpairs = new List<SocialPair>();

        public string PrimaryDisplayName = "";
        public bool DisplayNameHasBeenUploadedToServer;

        public SocialPair GetThisSocialPair(SocialType socialtype, out bool HasThisSocial)
        {
            for (int i = 0; i < socialpairs.Count; i++)
            {
                if (socialpairs[i].socialtype == socialtype)
                {
                    HasThisSocial = true;
                    return socialpairs[i];
                }
            }
            HasThisSocial = false;
            return null;
        }

        /// <summary>
        /// A different UID on the same social type is another account, which the server does not
        /// know yet. The first name any account brings becomes the display name.
        /// </summary>
        public SocialPair SetSocialPair(SocialType socialtype, string UID, string AccessToken, string DisplayName)
        {
            bool HasThisSocial = false;
            SocialPair pair = GetThisSocialPair(socialtype, out HasThisSocial);

            if (HasThisSocial && pair.UID == UID)
            {
                pair.AccessToken = AccessToken;
                pair.DisplayName = DisplayName;
            }
            else
            {
                socialpairs.Remove(pair);
                pair = new SocialPair(socialtype, UID, AccessToken, DisplayName);
                socialpairs.Add(pair);
            }

            if (PrimaryDisplayName.Length == 0 && DisplayName != null)
            {
                PrimaryDisplayName = DisplayName;
            }
            return pair;
        }

        public List<SocialType> GetAllAvaialbleSocials()
        {
            List<SocialType> socials = new List<SocialType>();
            for (int i = 0; i < socialpairs.Count; i++)
            {
                socials.Add(socialpairs[i].socialtype);
            }
            return socials;
        }

        public void SaveSocialPairs(SEngine.Writer writer)
        {
            writer.WriteInt("sc", socialpairs.Count);
            for (int i = 0; i < socialpairs.Count; i++)
            {
                socialpairs[i].SaveSocialPair(writer);
            }
        }

        public void LoadSocialPairs(SEngine.Reader reader)
        {
            int count = 0;
            reader.ReadInt("sc", ref count);
            socialpairs.Clear();
            for (int i = 0; i < count; i++)
            {
                socialpairs.Add(new SocialPair(reader));
            }
        }
    }
}
