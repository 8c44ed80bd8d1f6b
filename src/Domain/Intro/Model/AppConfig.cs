/*
 * Serializable record for one installable app. It has the same fields as PodDataset plus
 * operationType, and the Header attributes label the fields in the Inspector.
 */
using System;
using UnityEngine;

namespace Launcher.Scripts.Domain.Intro.Model
{
    [Serializable]
    public class AppConfig
    {
        [Header("描述不會顯示給使用者")]
        public string desc;
        
        [Header("依照作業系統給序編號")]
        public string operationType;

        [Header("自訂應用程式唯一編號")]
        public int id;

        [Header("版本號碼")]
        public string version;
        
        [Header("應用程式名稱例如:saba.app")]
        public string name;

        [Header("排序:越大越前面")]
        public int orderId;
        
        [Header("檔案下載路徑")]
        public string downloadUrl;

        [Header("可執行檔案名稱 例如:saba.app/Contents/MacOS/saba")]
        public string exeName;

        [Header("icon 圖片路徑")]
        public string iconPath;
        
        [Header("選取 pod 後顯示的 banner path")]
        public string podBannerPath;
        
        [Header("使用者看到的遊戲名稱")]
        public string gameName;

        /// <summary>
        /// Prints the fields on one line for logging, in an order that differs from the
        /// declarations, and leaves orderId out.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                "id:{0}, name:{1}, exeName:{2}, downloadUrl:{3}, operationType:{4}, version:{5}, desc:{6}, iconPath:{7}, podBannerPath:{8}, gameName:{9}", 
                id, name, exeName, downloadUrl, operationType, version, desc, iconPath, podBannerPath, gameName);
        }
    }
}
