using UnityEngine;

/**
 * Definition of each Video Zone and its type.
 */
public class ADCVideoZone {
	public ADCVideoZoneType zoneType;
	public string zoneId = string.Empty;
	
	/// <summary>
	/// Stores the id and type exactly as passed, with no checks.
	/// </summary>
	public ADCVideoZone( string newZoneId, ADCVideoZoneType newVideoZoneType ) {
		this.zoneId = newZoneId;
		this.zoneType = newVideoZoneType;
	}
}
