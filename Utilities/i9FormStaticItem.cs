/*
 * Supplies fixed Id/Name option lists for two I-9 form document choices; every call builds a fresh
 * list that callers may modify.
 */
using System.Collections.Generic;

public class i9FormStaticItem
	{
		public static List<I9FormCommonCollection> GetI9FormResidenceProof()
		{
			return new List<I9FormCommonCollection>
			{
				new I9FormCommonCollection {Id = 1, Name = "Alien Registration Number"},
				new I9FormCommonCollection {Id = 2, Name = "USCIS Number"}

			};
		}
		public static List<I9FormCommonCollection> GetI9FormAuthorizationDocument()
		{
			// Ids skip values, and Id 1 matches the residence list's entry, so an Id names the
			// same document in both lists.
			return new List<I9FormCommonCollection>
			{
				new I9FormCommonCollection {Id = 1, Name = "Alien Registration Number"},
				new I9FormCommonCollection {Id = 4, Name = "Form I-94 Admission Number"},
				new I9FormCommonCollection {Id = 8, Name = "Foreign Passport Number"}

			};
		}
	}

	public class I9FormCommonCollection
	{
		public int Id { get; set; }
		public string Name { get; set; }
	}
