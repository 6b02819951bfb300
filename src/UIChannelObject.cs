/*
 * Builds one row of the server-channel list and reacts when the player clicks it. The grid hands
 * each row its data through SetBaseGridData. The row then finds the open UIPopServerChannel, adds
 * itself to that popup's _gridChannelList, and stores the popup's OnClickChannel as its click
 * handler. Setup hides every status and badge object, then shows the player's level, one
 * busy-state icon, the "number.name" label and, when it applies, one new-server badge. The popup
 * later calls SetSelectBox on each registered row to move the highlight.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIChannelObject : UIDataModel.UIGridBaseItem {

    public UILabel _server_name;
    public GameObject _userInfo;
    public GameObject[] _serverStatus;
    
    public GameObject[] _serverInfo;
    public GameObject _selectedBox; 

    public GameServerChannel _Channel { get; set;}

    System.Action<GameServerChannel> _onClickAction;

	public override long SetBaseGridData ( object data )
	{
        base.SetBaseGridData(data);
        // The direct cast needs data to be a GameServerChannel, so every entry given to the grid
        // must be a channel.
        return SetData( data as List<GameServerChannel>, (GameServerChannel) data );
	}

    public long SetData( List<GameServerChannel> channelList, GameServerChannel channel )
    {
        // FindObjectOfType needs a UIPopServerChannel in the scene. Registering here lets the
        // popup's SetupSelectedChannel reach this row when it moves the highlight.
        UIPopServerChannel parent = FindObjectOfType<UIPopServerChannel>();
        parent._gridChannelList.Add( GetComponent<UIChannelObject>() );
        

        Setup( channel, parent.OnClickChannel );
        return 0;
    }

    public void Setup( GameServerChannel channel ,System.Action<GameServerChannel> onClickAction )
    {
        _Channel = channel;
        _onClickAction = onClickAction;

        // Hiding everything first means only the objects chosen for this channel stay on when a
        // row is set up again.
        ResetServerInfo();
        SetUserInfo();
        SetServerInfo();
        SetSelectBox( false );
    }

    private string GetUIString(string key)
    {
        return DataString.GetUIString(key);
    }

    public void OnClick()
    {
        if (_onClickAction != null)
        {
            _onClickAction(_Channel);
        }
    }
    
    public void SetSelectBox( bool isOn )
    {
        _selectedBox.SetActive( isOn );    
    }

    void ResetServerInfo()
    {
        for( int i = 0; i < _serverInfo.Length; ++i )
        {
            _serverInfo[i].SetActive( false );
        }

        for (int i = 0; i < _serverStatus.Length; ++i)
        {
            _serverStatus[i].SetActive(false);
        }
    }

    void SetServerInfo()
    {
        // Status 2 or 3 overrides busy_rate. Otherwise busy_rate is cast straight to the enum. The
        // resulting integer indexes _serverStatus, so that array needs an entry for every value
        // this can return.
        int statusIndex = (int) GetServerBusyFromServerStatus();
        _serverStatus[ statusIndex ].SetActive( true );

        BLUtils.SetLabelText( _server_name, string.Format( "{0}.{1}", _Channel.server_no, _Channel.server_name ) );

        if( IsShowNewServerStatus() )
        {
            // The badge shows only when busy_rate is 0 and the status is not 2 or 3. For example,
            // status 0 shows _serverInfo[0], and status 1 shows _serverInfo[1].
            int index = _Channel.server_status == 0 ? 0 : 1;
            _serverInfo[ index ].SetActive( true );
        }
    }

    eServerBusy GetServerBusyFromServerStatus()
    {   
        if( _Channel.server_status == 2 )
            return eServerBusy.maintainance;
        
        if( _Channel.server_status == 3 )
            return eServerBusy.onlyShowAdmin;
        
        return (eServerBusy) _Channel.busy_rate;
    }

    bool IsShowNewServerStatus()
    {
        if (_Channel.busy_rate != 0)
            return false;
        
        if (_Channel.server_status == 2)
            return false;
        
        if (_Channel.server_status == 3)
            return false;

        return true;
    }

    void SetUserInfo()
    {
        // The level object is hidden for level 0 or below, but its label text is still written.
        _userInfo.SetActive( _Channel._level > 0 );
        BLUtils.SetLabelText( _userInfo.GetComponentInChildren<UILabel>(), BLUtils.GetLevelString(_Channel._level) );
    }
}
