/*
 * Holds the saved activity state: a crops container and three lists, for mails, letters and tips.
 * Every add or remove changes the list, calls SetDataDirty so the shared recorder on ActiveMgr
 * sees the change, then sends the matching update event so listeners can reread the list. Tips use
 * the same MailInfo type as mails but are kept in their own list. InitWithEmptyData builds the
 * crops container and empty lists when there is no saved data.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    public class ActiveInfo : IDataClass
    {
        public CropsInfo m_CropsInfo;
        public List<MailInfo> m_MailLists;
        public List<LetterInfo> m_LetterLists;
        public List<MailInfo> m_TipsLists;

        public ActiveInfo()
        {
            // Registers with the static recorder on ActiveMgr, the same one that CropsInfo,
            // CropInfo, LetterInfo and MailInfo register with.
            SetDirtyRecorder(ActiveMgr.dataDirtyRecorder);
        }

        public List<MailInfo> GetMailInfos()
        {
            return m_MailLists;
        }

        public bool GetHasMail()
        {
            // Counts only mail entries; tips are in m_TipsLists and are not counted here.
            return m_MailLists.Count > 0;
        }


        public void AddMailInfo(MailInfo info)
        {
            m_MailLists.Add(info);
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(EventID.OnMailUpdate);
        }

        public void RemoveMailInfo(MailInfo info)
        {
            // If info is not in the list, Remove changes nothing, but the data is still marked
            // dirty and the event is still sent.
            m_MailLists.Remove(info);
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(EventID.OnMailUpdate);
        }

        public List<MailInfo> GetTipsInfos()
        {
            return m_TipsLists;
        }

        public void AddTipsInfo(MailInfo info)
        {
            m_TipsLists.Add(info);
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(EventID.OnTipsUpdate);
        }

        public void RemoveTipsInfo(MailInfo info)
        {
            m_TipsLists.Remove(info);
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(EventID.OnTipsUpdate);
        }

        public void FirstBornCropsInfo()
        {
            m_CropsInfo.FirstBorn();
            SetDataDirty();
        }

        public List<LetterInfo> GetLetterInfos()
        {
            return m_LetterLists;
        }

        public void AddLetterInfo(LetterInfo info)
        {
            m_LetterLists.Add(info);
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(EventID.OnLetterUpdate);
        }

        public void RemoveLetterInfo(LetterInfo info)
        {
            m_LetterLists.Remove(info);
            SetDataDirty();
            TSingleton<EventSystem>.S.Send(EventID.OnLetterUpdate);
        }

        public CropsInfo GetCropsInfo()
        {
            return m_CropsInfo;
        }

        public override void InitWithEmptyData()
        {
            // The bool overload of CropsInfo fills the array with MAX_CROP_COUNT (30) new slots;
            // the parameterless overload leaves the array unset.
            m_CropsInfo = new CropsInfo(true);
            m_MailLists = new List<MailInfo>();
            m_LetterLists = new List<LetterInfo>();
            m_TipsLists = new List<MailInfo>();
        }
    }
}
