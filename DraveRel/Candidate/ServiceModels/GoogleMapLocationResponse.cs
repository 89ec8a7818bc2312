/*
 * Binding classes for a Google geocoding JSON reply: results hold Result entries, each with
 * address components, a formatted address, a place ID, types and a Geometry giving the point
 * location plus viewport and bounds boxes. Property names are written in the JSON's own
 * snake_case, so they bind without attributes.
 */
using System.Collections.Generic;

namespace DraveRel.Candidate.ServiceModels
{
	public class GoogleMapLocationResponse
	{
		public List<Result> results { get; set; }
		/// <summary>
		/// The reply's status is kept as a plain string.
		/// </summary>
		public string status { get; set; }
	}
	public class AddressComponent
	{
		public string long_name { get; set; }
		public string short_name { get; set; }
		public List<string> types { get; set; }
	}

	public class Northeast
	{
		public double lat { get; set; }
		public double lng { get; set; }
	}

	public class Southwest
	{
		public double lat { get; set; }
		public double lng { get; set; }
	}

	public class Viewport
	{
		public Northeast northeast { get; set; }
		public Southwest southwest { get; set; }
	}

	/// <summary>
	/// Same shape as Northeast; Bounds uses this copy and Viewport the first, and both read
	/// identical lat/lng JSON.
	/// </summary>
	public class Northeast2
	{
		public double lat { get; set; }
		public double lng { get; set; }
	}

	public class Southwest2
	{
		public double lat { get; set; }
		public double lng { get; set; }
	}

	public class Bounds
	{
		public Northeast2 northeast { get; set; }
		public Southwest2 southwest { get; set; }
	}

	public class Geometry
	{
		public V2Location location { get; set; }
		public string location_type { get; set; }
		public Viewport viewport { get; set; }
		public Bounds bounds { get; set; }
	}

	public class V2Location
	{
		public double lat { get; set; }
		public double lng { get; set; }
	}

	public class Result
	{
		public List<AddressComponent> address_components { get; set; }
		public string formatted_address { get; set; }
		public Geometry geometry { get; set; }
		public string place_id { get; set; }
		public List<string> types { get; set; }
	}
}
