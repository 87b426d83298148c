/*
 * Runs the Ik2D components in a serialized list on every LateUpdate, in list order.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Anima2D
{
	public class IkGroup : MonoBehaviour 
	{
		[HideInInspector]
		[SerializeField]
		List<Ik2D> m_IkComponents = new List<Ik2D>();

		public void UpdateGroup()
		{
			for (int i = 0; i < m_IkComponents.Count; i++){
				Ik2D ikComponent = m_IkComponents[i];
				
				if(ikComponent){
					// Each component is disabled and then updated directly here, and null or
					// destroyed entries are skipped.
					ikComponent.enabled = false;
					ikComponent.UpdateIK();
				}
			}
		}
		
		void LateUpdate () 
		{
			UpdateGroup();
		}
	}
}
