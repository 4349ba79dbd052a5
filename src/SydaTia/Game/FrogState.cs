namespace SydaTia.Game
{
    public enum FrogState
    {
        None,       //白蛙
        WatchTV,    //看电视
        Eating,    //进食
        Sleeping,  //睡觉
        Reading,  //阅读
        Writting, //玩记
        Traveling,  //旅行
        
        /// <summary>
        /// MAX stays last and equals the number of real states (7).
        /// </summary>
        MAX,
    }
}
