/*
 * A node in a mission tree built from scene children. Starting a node marks it active, and a
 * parent node starts either every child MissionNode or only the first. Completing a node releases
 * the mission arrow and can complete its parent, then starts a sibling chosen by jumpType.
 * Subclasses override Init, Start and Complete and call the base versions. GetExData registers the
 * settings, while this SetExData override reads back only jumpType.
 */
using UnityEngine;

public class MissionNode : EasyPrefabExData
{
	public enum JumpType
	{
		NEXT,//不跳转
		BACK,
		JUMP,
	}
	
	[Header("是否为父节点")]
	public bool isParent = false;//父节点
	[Header("是否为并行")]
	public bool isParallel = false;//并行，启动时启动所有子节点
	[Header("是否自动完成")]
	public bool isAutoComplete = false;//自动完成无需其他操作
	[Header("完成时完成父节点")]
	public bool isCompleteParent = false;//完成时完成父节点
	
	public bool isActive = false;//激活状态
	public string nodeName = string.Empty;//节点名称
	
	
	public JumpType jumpType = JumpType.NEXT;//完成后跳转到下一个，返回或指定的结点
	public int JumpTo = 0;//仅当jumpType==JumpType.JUMP生效
	public Transform missionArrowTarget;
	

	void Start()
	{
		MissionInit();
	}
	
	public override void GetExData ()
	{
		base.GetExData ();
		this.RegisterValue<JumpType>(jumpType,"jumpType");
		this.RegisterValue<int>(JumpTo,"JumpTo");
		this.RegisterValue<bool>(isParent,"isParent");
		this.RegisterValue<bool>(isParallel,"isParallel");
		this.RegisterValue<bool>(isAutoComplete,"isAutoComplete");
		this.RegisterValue<bool>(isCompleteParent,"isCompleteParent");
		nodeName = this.gameObject.name;
		this.RegisterValue<string>(nodeName,"nodeName");
	}
	
	public override void SetExData (System.Collections.Generic.List<EasyPrefabsStringData> list)
	{
		base.SetExData (list);
		for(int i = 0;i<list.Count;i++)
		{
			if(list[i].Name == "jumpType")
			{
				// The match is by enum name, so the value "BACK" sets JumpType.BACK; an unknown
				// string leaves jumpType unchanged.
				if(list[i].value == JumpType.BACK.ToString())
					jumpType = JumpType.BACK;
				if(list[i].value == JumpType.JUMP.ToString())
					jumpType = JumpType.JUMP;
				if(list[i].value == JumpType.NEXT.ToString())
					jumpType = JumpType.NEXT;
			}
		}
	}
	
	public virtual void MissionInit()
	{
		// The running and done states add suffixes to the object name, so this resets it to the
		// plain nodeName.
		this.name = nodeName;
	}
	
	public virtual void MissionStart()
	{
		isActive = true;
		this.name = nodeName + "--Running...";
		if(isParent)
		{
			if(isParallel)//并行，启动所有节点
			{
				for (int i=0;i<this.transform.childCount;i++)
				{
					Transform childNode = this.transform.GetChild(i);
					if(childNode.GetComponent<MissionNode>()!=null)
					{
						childNode.GetComponent<MissionNode>().MissionStart();
					}
				}
			}
			else//启动子节点
			{
				// Only child 0 starts here; each later child starts through the MissionJump of the
				// one before it, using NEXT.
				if(this.transform.childCount>0)
				{
					Transform childNode = this.transform.GetChild (0);
					if(childNode.GetComponent<MissionNode>()!=null)
					{
						childNode.GetComponent<MissionNode>().MissionStart();
					}
				}
			}
		}
		if(missionArrowTarget!=null)
		{
			MissionArrow.arrow.lookTarget = missionArrowTarget;
		}
		// Auto-complete runs inside MissionStart, so the next node can start within this same call
		// chain.
		if(isAutoComplete)
			MissionComplete();
	}
	
	
	public virtual void MissionComplete()
	{
		this.name = nodeName + "--Done";
		isActive = false;
		if(missionArrowTarget!=null)
		{
			// The arrow is cleared only if it still points at this node's target, not at one a
			// later node has set.
			if(MissionArrow.arrow.lookTarget == missionArrowTarget )
				MissionArrow.arrow.lookTarget = null;
		}
		// The parent completes before this node jumps, so the parent's next sibling starts before
		// this node's own jump target.
		if(isCompleteParent)//必须完成父节点时，完成父节点
		{
			if(this.transform.parent.GetComponent<MissionNode>()!=null)
				this.transform.parent.GetComponent<MissionNode>().MissionComplete();
		}
		MissionJump();
	}
	
	
	public void MissionJump()//任务孤戏到下一个
	{
		//触发下一个
		if(jumpType == JumpType.NEXT)
		{
			// NEXT: among 3 siblings, index 1 starts index 2, and the last sibling starts nothing.
			// This branch and JUMP need a parent transform.
			if(this.transform.parent.childCount>this.transform.GetSiblingIndex()+1)
			{
				Transform next = this.transform.parent.GetChild(this.transform.GetSiblingIndex()+1);
				if(next.GetComponent<MissionNode>()!=null)
					next.GetComponent<MissionNode>().MissionStart();
			}
		}
		if(jumpType == JumpType.BACK)
		{
			// BACK: the node at index 0 starts nothing.
			if(this.transform.GetSiblingIndex()>0)
			{
				Transform next = this.transform.parent.GetChild(this.transform.GetSiblingIndex()-1);
				if(next.GetComponent<MissionNode>()!=null)
					next.GetComponent<MissionNode>().MissionStart();
			}
		}
		if(jumpType == JumpType.JUMP)
		{
			// JumpTo is a sibling index; JumpTo 2 needs at least 3 siblings, or nothing starts. A
			// target without a MissionNode also stops the chain.
			if(this.transform.parent.childCount>JumpTo)
			{
				Transform next = this.transform.parent.GetChild(JumpTo);
				if(next.GetComponent<MissionNode>()!=null)
					next.GetComponent<MissionNode>().MissionStart();
			}
		}
	}
}
