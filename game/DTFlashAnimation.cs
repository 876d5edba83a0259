using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

// Stores the data of a Flash animation
public class DTFlashAnimation : ScriptableObject {

	public float		m_fDuration;
	
	public List<object>		m_Tracks;
	
	public DTFlashAnimation() {
		m_Tracks = new List<object>();
	}
	
	// Parses the data for a transform animation
	// Parameters:
	//		trackDatas : the array of raw data for the transform
	public virtual void LoadData(List<object> trackDatas) {
		
		int ii = 0;
		int jj = 0;
		DTFlashAnimationTrack	kTrack = null;
		DTFlashAnimationKeyFrame	kKeyFrame = null;
		
		// Tracks and key frames are ScriptableObjects made by CreateInstance, so the previous ones
		// are destroyed explicitly before this instance is reused for the next animation.
		for( ii = 0; ii < m_Tracks.Count; ++ii ) {
			kTrack = m_Tracks[ii] as DTFlashAnimationTrack;
			for( jj = 0; jj < kTrack.m_KeyFrames.Count; ++jj ) {
				kKeyFrame = kTrack.m_KeyFrames[jj] as DTFlashAnimationKeyFrame;
				DestroyObject(kKeyFrame);
			}
			DestroyObject(kTrack);
		}
		m_Tracks.Clear();
		
		// Entry 0 is the duration, in the same frame units as key frame times. InvariantCulture
		// makes '.' the decimal separator whatever the device locale.
		m_fDuration = System.Single.Parse(trackDatas[0] as string, CultureInfo.InvariantCulture);
		
		//for all tracks
		for(ii = 1; ii < trackDatas.Count; ++ii)
		{
			kTrack = (DTFlashAnimationTrack)ScriptableObject.CreateInstance(typeof(DTFlashAnimationTrack));

			// Each later entry is one track, with key frames split by '|' and fields by ','. Split
			// always returns at least one piece, so every track gets at least one key frame.
			string[]	kRawKeyFrames = (trackDatas[ii] as string).Split( '|' );
			
			//for all key frames
			for( jj = 0; jj < kRawKeyFrames.Length; ++jj ) {
				kKeyFrame = (DTFlashAnimationKeyFrame)ScriptableObject.CreateInstance(typeof(DTFlashAnimationKeyFrame));

				string[] arSplits;
				int iElemCount;
				int iElemIdx = 0;

				arSplits = kRawKeyFrames[jj].Split( ',' );
				iElemCount = arSplits.Length;
				
			   	//The first element is the time info
				kKeyFrame.m_fTime = System.Single.Parse( arSplits[iElemIdx++], CultureInfo.InvariantCulture );

				if( iElemIdx < iElemCount ) {
					// A full key frame has 8 fields: time, object name, posX, posY, rot, scaleX,
					// scaleY and alpha. Any fields left over are event names, so
					// "12,arm,10,20,45,1,1,100,hit" fires hit. A short frame such as "4,start"
					// holds only a time and events.
					if( iElemCount > 5 ) {
						//store the target object info, pos, rot and scale
						kKeyFrame.m_szObjectName = arSplits[iElemIdx++];
						
						// zzz_ must be replaced before z_, because the reverse order turns zzz_arm
						// into zzzombie_arm.
						kKeyFrame.m_szObjectName = kKeyFrame.m_szObjectName.Replace( "zzz_", "zombie_" );
						kKeyFrame.m_szObjectName = kKeyFrame.m_szObjectName.Replace( "z_", "zombie_" );
						
						kKeyFrame.m_fPosX = System.Single.Parse( arSplits[iElemIdx++], CultureInfo.InvariantCulture );
						kKeyFrame.m_fPosY = System.Single.Parse( arSplits[iElemIdx++], CultureInfo.InvariantCulture );
						kKeyFrame.m_fRot = System.Single.Parse( arSplits[iElemIdx++], CultureInfo.InvariantCulture );
						kKeyFrame.m_fScaleX = System.Single.Parse( arSplits[iElemIdx++], CultureInfo.InvariantCulture );
						kKeyFrame.m_fScaleY = System.Single.Parse( arSplits[iElemIdx++], CultureInfo.InvariantCulture );
						kKeyFrame.m_fAlpha = System.Single.Parse( arSplits[iElemIdx++], CultureInfo.InvariantCulture );
					}

					//if there is still element left, store the event information
					if( iElemIdx < iElemCount ) {
						kKeyFrame.m_Events = new List<object>();
						for( ; iElemIdx < iElemCount; ++iElemIdx ) {
							kKeyFrame.m_Events.Add( arSplits[iElemIdx] );
						}
					}
				}
				
				kTrack.m_KeyFrames.Add( kKeyFrame );
			}
			
			m_Tracks.Add( kTrack );
		}
	}
}
