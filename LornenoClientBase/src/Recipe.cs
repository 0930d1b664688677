/*
 * Holds a recipe's id, numeric version and an edit script given as any CollectionBase,
 * implementing IRecipe.
 */
using System;
using System.Collections;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for Recipe.
	/// </summary>
	public class Recipe:IRecipe
	{
		string _RecipeID;
		double _Version;
		CollectionBase _EditScript;

		public Recipe()
		{
		}

		public string RecipeID
		{
			get{return _RecipeID;}
			set{_RecipeID = value;}
		}
		
		public double Version
		{
			get{return _Version;}
			set{ _Version=value;}
		}
		
		/// <summary>
		/// Keeps the reference as given, so later changes to that collection show here.
		/// </summary>
		public CollectionBase EditScript
		{
			get{return _EditScript;}
			set{_EditScript=value;}
		}
	}
}
