namespace Lorneno.Client.Base
{
    /// <summary>
    /// A contract for the RankDetail class.
    /// </summary>
    public interface IRankDetail
    {
        /// <summary>
        /// Gets/Sets the name of a RankDetail instance.
        /// </summary>
        string Name {
            get;set;
        }

        /// <summary>
        /// Gets/Sets the weight of a RankDetail instance.
        /// </summary>
        int Weight {
            // Weight is a whole number while Points is a double; how they combine into a rank is
            // left to the implementing class.
            get;set;
        }

        /// <summary>
        /// Gets/Sets the points of a RankDetail instance.
        /// </summary>
        double Points {
            get;set;
        }

        /// <summary>
        /// Gets/Sets the Description of a RankDetail instance.
        /// </summary>
        string Description {
            get;set;
        }
    }
}
