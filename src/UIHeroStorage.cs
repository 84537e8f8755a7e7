/*
 * Builds the nine-slot lineup board and keeps it in step with the party model. Awake registers
 * this view as the model's observer and clones the slot template nine times. When UpdataStorageUI
 * is called, it reloads the added-hero list and puts each hero in the slot whose number equals its
 * Position. It also stores the hero count in UIItemSlot's static field. The slot list is shared
 * with UIItemSlot as the area it dims during drags.
 */
using UnityEngine;
using XTool;
using System.Collections.Generic;

public class UIHeroStorage : MonoBehaviour , IHeroStorageObserver
	{
    private IHeroPartyModel model;
	
		public Transform heroStorageSlot;
		
    //一排有3个英雄
		private int slotNum = 9;

    //存储站位面板上的英雄
    public List<UIHeroStorageSlot> StorageList = new List<UIHeroStorageSlot>();
		
		void Awake()
		{
			// Without the template, nothing is registered or built.
			if (heroStorageSlot == null)
			{
				XDebug.LogError("UIHeroStorage: Dont Set GameObject InSpector");
				return;
			}
			
			InitMVC();
			
			InitSlots();
		}
		
		/// <summary>
		/// Resets statics shared with the slots and cursor, and unregisters so the model stops
		/// notifying this view.
		/// </summary>
		void OnDestroy()
		{
			heroStorageSlot = null;
            
            UIHeroCursor.instance = null;
            UIItemSlot.AddHeroNum = 0;
            model.UnRegisterObserver(this);
		}
		
		private void InitMVC()
		{
            model = UIHeroPartyModel.Instance;
            model.RegisterObserver(this);
		}
		
		private void InitSlots()
		{
		    StorageList.Clear();
			for (int i = 0; i < slotNum; i++)
			{
				Transform tf = GameObject.Instantiate(heroStorageSlot) as Transform;
				
				tf.parent = transform;
				
				tf.localScale = Vector3.one;
				
                // Slots fill column by column: i / 3 picks the column, stepping 143 units left,
                // and i % 3 picks the row, stepping 110 down. Example: i = 4 gives column 1, row
                // 1, at (-73.5, -32.5).
                tf.localPosition =
                new Vector3(69.5f + (float)(i / 3) * (-143f), 77.5f + (float)(i % 3) * (-110f), 0);
				
				tf.gameObject.SetActive(true);
				
				UIHeroStorageSlot itemSlot = tf.gameObject.GetComponent<UIHeroStorageSlot>();
				
				if (itemSlot != null)
				{
					// Slot numbers run 1 to 9 and are matched against hero Position values.
					itemSlot.slot = i+1;
					itemSlot.storage = this;
					itemSlot.Init(null);
                    StorageList.Add(itemSlot);              
				}

				// During guide step 10, the second slot gets the guide panel, which stays hidden
				// until UIHeroStorageSlot's drop handler shows it.
				if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0 && GameManager.Instance.NewlbeLeadStruct.currentID == 10 && i == 1)
				{
					GetExcelLocalStruct.newleaedObject = tf.gameObject;
					HeroCommonFunctions.CreatNewLeadPanel(GetExcelLocalStruct.newleaedObject, LayerMask.NameToLayer("Effect"), GetExcelLocalStruct.GetNoviceItem(GameManager.Instance.NewlbeLeadStruct.currentID));
					GetExcelLocalStruct.newleaedObject.SetActive(false);				
				}
			}

            // Lets the static masking code in UIItemSlot dim and restore these slots.
            UIItemSlot.occlusionMaskArea = StorageList;
		}
		
		/// <summary>
		/// Each slot with no hero at its number is cleared with Init(null).
		/// </summary>
		public void InitStorageData(List<UIHeroPartyData> _heroPartyList)
		{
            foreach (var item in StorageList)
            {
                var node = item;
                UIHeroPartyData heroData = _heroPartyList.Find(a => a.Position == node.slot);
                if (heroData != null)
                {
                    node.Init(heroData);
                }
                else
                {
                    node.Init(null);
                }
            }
		}

		
		private void InitHeroParty()
		{
            List<UIHeroPartyData> addHeroList = new List<UIHeroPartyData>();
            model.LoadAddHeroList(ref addHeroList);

            InitStorageData(addHeroList);

            UIItemSlot.AddHeroNum = addHeroList.Count;
		}
        //UI更新布阵界面
        public void UpdataStorageUI()
        {
            InitHeroParty();
        }
	}
