namespace SpringSocial.Friends
{
    /// <summary>
    /// Another player this one is linked with, known by the same kind of account pairs.
    /// </summary>
    public class ConnectedPlayer
    {
        public SocialPairContainer socialdata = new SocialPairContainer();

        public ConnectedPlayer()
        {
        }

        public void SaveConnectedPlayer(SEngine.Writer writer)
        {
            socialdata.SaveSocialPairs(writer);
            writer.WriteString("cp", socialdata.PrimaryDisplayName);
        }

        public ConnectedPlayer(SEngine.Reader reader)
        {
            socialdata.LoadSocialPairs(reader);
            reader.ReadString("cp", ref socialdata.PrimaryDisplayName);
        }
    }
}
