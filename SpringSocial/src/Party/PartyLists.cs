/*
 * Stores the known parties as parallel lists of member ids and display names. It saves and loads
 * them with the engine's writer and reader, and prunes them against the connected players. Loading
 * replaces the whole list, after which VallidateAllPartiesOnLoad can remove members who are no
 * longer linked. Save and load must keep the same field order, since every value uses the same
 * key.
 */
using System.Collections.Generic;
using Spring.Comms;
using SpringSocial.Friends;

namespace SpringSocial.Party
{
    /// <summary>
    /// The parties and clans the player knows, each as its member client IDs and names.
    /// </summary>
    public class PartyLists
    {
        internal List<ServerReturendPartyHolder> Parties = new List<ServerReturendPartyHolder>();

        /// <summary>
        /// Keeps only members who are still connected players, and drops a party left with none.
        /// </summary>
        public void VallidateAllPartiesOnLoad(List<ConnectedPlayer> connectedPlayers)
        {
            // Only players with a SelvanexClient pair count as known, so a member known only
            // through another account kind is removed.
            List<string> known = new List<string>();
            for (int i = 0; i < connectedPlayers.Count; i++)
            {
                bool HasPix = false;
                SocialPair pix = connectedPlayers[i].socialdata.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);
                if (HasPix)
                {
                    known.Add(pix.UID);
                }
            }

            // Walking both lists backward lets RemoveAt run without skipping the entry that slides
            // into the removed slot.
            for (int p = Parties.Count - 1; p >= 0; p--)
            {
                ServerReturendPartyHolder party = Parties[p];
                for (int m = party.UIDs.Count - 1; m >= 0; m--)
                {
                    if (!known.Contains(party.UIDs[m]))
                    {
                        party.UIDs.RemoveAt(m);
                        // Both lists lose the same index, which keeps each name beside its id.
                        party.DisplayNames.RemoveAt(m);
                    }
                }
                if (party.UIDs.Count == 0)
                {
                    Parties.RemoveAt(p);
                }
            }
        }

        public void SavePartyLists(SEngine.Writer writer)
        {
            // Layout: the party count, then for each party its type, its member count, and each id
            // followed by its name. For example, one party with two members writes 1, type, 2, id,
            // name, id, name.
            writer.WriteInt("pl", Parties.Count);
            for (int p = 0; p < Parties.Count; p++)
            {
                writer.WriteInt("pl", (int)Parties[p].partyType);
                writer.WriteInt("pl", Parties[p].UIDs.Count);
                for (int m = 0; m < Parties[p].UIDs.Count; m++)
                {
                    writer.WriteString("pl", Parties[p].UIDs[m]);
                    writer.WriteString("pl", Parties[p].DisplayNames[m]);
                }
            }
        }

        public void LoadPartyLists(SEngine.Reader reader)
        {
            int count = 0;
            reader.ReadInt("pl", ref count);
            Parties.Clear();
            for (int p = 0; p < count; p++)
            {
                int type = 0;
                int members = 0;
                reader.ReadInt("pl", ref type);
                reader.ReadInt("pl", ref members);
                List<string> uids = new List<string>();
                List<string> names = new List<string>();
                for (int m = 0; m < members; m++)
                {
                    string uid = null;
                    string name = null;
                    reader.ReadString("pl", ref uid);
                    reader.ReadString("pl", ref name);
                    uids.Add(uid);
                    names.Add(name);
                }
                // Loaded parties are marked Unassigned_None as their request status.
                Parties.Add(new ServerReturendPartyHolder(uids, names, (PartyType)type, Server.ServerRequestErrorType.Unassigned_None));
            }
        }
    }
}
