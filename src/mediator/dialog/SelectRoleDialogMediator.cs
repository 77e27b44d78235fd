/*
 * Shows a role-selection dialog that reveals three roles drawn at random from the configured list
 * for the room's current player count. It closes after the room's event time, or as soon as a
 * SELECT_ROLE or ON_GAME_START notification arrives. OnRegister first binds roles to the item
 * views, then draws roles and activates the matching items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.avalon.constant;
using com.avalon.entity;
using com.avalon.gameRoomScene;
using com.avalon.mediator.component;
using com.game.pureMVC;
using UnityEngine;
using UnityEngine.UI;

namespace com.avalon.mediator.dialog
{
    public class SelectRoleDialogMediator : AvalonAppMediator
    {
        /// <summary>
        /// Item views for the roles. initRoles indexes the first eight, so the list needs at least
        /// eight entries, and an item stays hidden unless its role is drawn.
        /// </summary>
        public List<SelectRoleItem> Roles;


        public override void OnRegister()
        {
            initRoles();
            Room room = App.getRoom(getAppId());
            int playerCount = room.getPresents().Count;
            // The list is copied so that the removals below leave the shared config list
            // unchanged. The config list needs at least three entries.
            List<Role> selectRoles = new List<Role>(Config.roles[playerCount]);

            for(int i=0;i<3;i++)
            {
                // Range's upper bound is exclusive, so with five roles left the index is 0 to 4.
                // Removing each pick makes the three draws come from distinct positions.
                int index = UnityEngine.Random.Range(0, selectRoles.Count);
                Role role = selectRoles[index];
                Debug.Log(role);
                selectRoles.RemoveAt(index);
                foreach (SelectRoleItem roleItem in Roles)
                {
                    if(roleItem.GetRole()==role)
                    {
                        roleItem.gameObject.SetActive(true);
                    }
                }
            }
            Invoke("close", room.EventTime);
        }

        private void initRoles()
        {
            List<Role> roles = new List<Role>();
            roles.Add(Role.MERLIN);
            roles.Add(Role.PERCIVAL);
            roles.Add(Role.LOYAL);
            roles.Add(Role.MORGANA);
            roles.Add(Role.ASSASSIN);
            roles.Add(Role.MORDRED);
            roles.Add(Role.OBERON);
            roles.Add(Role.HENCHMEN);

            for(int i=0;i<roles.Count;i++)
            {
                Roles[i].SetRole(roles[i]);
            }
        }

        protected override void registerNotificationHandler(Dictionary<String, BaseMediator.handler> handlers)
        {
            handlers[AvalonConstants.SELECT_ROLE] = onSelectRole;
            handlers[AvalonConstants.ON_GAME_START] = onSelectRole;
        }

        private void close()
        {
            DialogManager.removeDialog(gameObject);
        }

        private void onSelectRole(PureMVC.Interfaces.INotification notification)
        {
            close();
        }
    }
}
