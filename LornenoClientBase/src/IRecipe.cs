using System;
using System.Collections;

namespace Lorneno.Client.Base
{
    /// <summary>
    /// A contract for the specific Recipe class.
    /// </summary>
    public interface IRecipe
    {
        /// <summary>
        /// Gets/Sets the RecipeID from the Catalog.
        /// </summary>
        string RecipeID {
            // RecipeID, together with Version, identifies a catalog entry.
            get;set;
        }

        /// <summary>
        /// Gets/Sets the Version number the Catalog.
        /// </summary>
        Double Version {
            get;set;
        }

        /// <summary>
        /// Gets/Sets the collection of EditScript.
        /// </summary>
        CollectionBase EditScript {
            // Any CollectionBase is accepted, so the element type of the edit script is not
            // checked here.
            get;set;
        }
    }
}
