/*
 * Draws one seat in a team record from three values that TeamItemExt sets before calling show():
 * the vote code, whether the seat led and whether it was sent. The setters only store values;
 * nothing changes on screen until show() runs.
 */
using com.game.pureMVC;
using com.avalon.entity;
using com.avalon.constant;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.component
{
    public class TeamMemberItem : AvalonAppMediator
    {
        private bool _leader;

        /// <summary>
        /// Vote code: 0 (the default) means no vote, 1 a true vote and 2 a false vote, as written
        /// by TeamItemExt.
        /// </summary>
        private short _vote;

        private bool _member;

        public Image resultImage;

        public Image leaderImage;

        public Image MemberImage;

        public override void OnRegister()
        {
        }

        public void show()
        {
            // Codes outside 0 to 2 leave resultImage untouched.
            switch (_vote)
            {
                case 0:
                    resultImage.gameObject.SetActive(false);
                    break;
                case 1:
                    resultImage.gameObject.SetActive(true);
                    // Resources.Load returns null if no sprite exists at the path, which leaves
                    // the image with no sprite.
                    resultImage.sprite = Resources.Load<Sprite>("Images/游戏房间/出征记录同意");
                    break;
                case 2:
                    resultImage.gameObject.SetActive(true);
                    resultImage.sprite = Resources.Load<Sprite>("Images/游戏房间/出征记录不同意");
                    break;
                default:
                    break;
            }
            // The leader image stays active either way; only its background sprite changes.
            if (_leader)
            {

                leaderImage.sprite = Resources.Load<Sprite>("Images/游戏房间/出征记录队长底");
            }
            else
            {
                leaderImage.sprite = Resources.Load<Sprite>("Images/游戏房间/出征记录普通人底");
            }
            // A non-member's image is hidden and keeps whatever sprite it last had.
            if (_member)
            {
                MemberImage.sprite = Resources.Load<Sprite>("Images/游戏房间/出征记录出征成员底");
                MemberImage.gameObject.SetActive(true);
            }
            else
            {
                MemberImage.gameObject.SetActive(false);
            }
        }

        public short Vote
        {
            get
            {
                return _vote;
            }

            set
            {
                _vote = value;
            }
        }

        public bool Leader
        {
            get
            {
                return _leader;
            }

            set
            {
                _leader = value;
            }
        }

        public bool Member
        {
            get
            {
                return _member;
            }

            set
            {
                _member = value;
            }
        }
    }


}
