/*
 * Keeps this object's position and rotation matched to a Bone2D on every LateUpdate, and reports
 * that bone's color at full opacity.
 */
using UnityEngine;

namespace Anima2D
{
	public class Control : MonoBehaviour 
	{
		[SerializeField]
		Transform m_BoneTransform;
		
		Bone2D m_CachedBone;
		
		public Color color
		{
			get
			{
				if(m_CachedBone)
				{
					Color c = m_CachedBone.color;
					c.a = 1;
					
					return c;
				}
				
				return Color.white;
			}
		}
		
		public Bone2D bone
		{
			get
			{
				// The cached bone is dropped when the serialized transform no longer matches it,
				// and it is looked up again below.
				if(m_CachedBone && m_BoneTransform != m_CachedBone.transform)
				{
					m_CachedBone = null;
				}
				
				if(!m_CachedBone && m_BoneTransform)
				{
					m_CachedBone = m_BoneTransform.GetComponent<Bone2D>();
				}
				
				return m_CachedBone;
			}
			set
			{
				// Only the transform is stored, and the next get resolves the Bone2D on it.
				m_BoneTransform = value.transform;
			}
		}
		
		// Use this for initialization
		void Start () 
		{
		
		}
		
		void LateUpdate()
		{
			if(bone)
			{
				transform.position = bone.transform.position;
				transform.rotation = bone.transform.rotation;
			}
		}
	}
}
