/*
 * Extension methods that copy objects with AutoMapper. ToMap uses a configuration the caller
 * passes in; every other method builds a new MapperConfiguration and mapper on each call, so
 * nothing is cached between calls. The class-to-class and list variants add a condition that skips
 * any member whose source value is null, so that destination member keeps the value the new
 * destination object was created with. Null input is handled differently: ToMap, MapTo and the
 * single-type MapToList return null, while MapToList<TSource, TResult> returns an empty list.
 */
using AutoMapper;
using System.Collections.Generic;

namespace LorvaTix.Tools
{
    public static class AutoMapperExpand
    {
        public static TResult ToMap<TSource, TResult>(this TSource source, MapperConfiguration config) where TResult : class
            where TSource : class
        {
            if (source == null) return null;
            // The caller's config must already contain a TSource to TResult map, otherwise the Map
            // call below fails at run time.
            IMapper mp = config.CreateMapper();
            return mp.Map<TResult>(source);

        }

        /// <summary>
        /// Maps a value type onto itself through a TSource to TSource map and returns the result.
        /// There is no null check because a struct cannot be null, and this method has no
        /// null-member condition.
        /// </summary>
        public static TSource MapTo_Struct<TSource>(this TSource source) where TSource : struct
        {
            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<TSource, TSource>();
            });

            IMapper mp = config.CreateMapper();
            return mp.Map<TSource>(source);
        }

        public static TResult MapTo<TSource, TResult>(this TSource source) where TResult : class
            where TSource : class
        {
            if (source == null) return null;

            var config = new MapperConfiguration(cfg =>
            {
                // The condition sees each source member value, so a null source string or
                // reference leaves the matching TResult member unchanged instead of overwriting it
                // with null.
                cfg.CreateMap<TSource, TResult>()
                      .ForAllMembers(opt => opt.Condition((src, dest, sourceMember, destMember) => (sourceMember != null)));
            });

            IMapper mp = config.CreateMapper();
            return mp.Map<TResult>(source);
        }

        public static TSource MapTo<TSource>(this TSource source) where TSource : class
        {
            if (source == null) return null;

            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<TSource, TSource>()
                      .ForAllMembers(opt => opt.Condition((src, dest, sourceMember, destMember) => (sourceMember != null)));
            });

            IMapper mp = config.CreateMapper();
            return mp.Map<TSource>(source);
        }

        public static List<TResult> MapToList<TSource, TResult>(this IEnumerable<TSource> source) where TResult : class
            where TSource : class
        {
            // A null sequence gives an empty list here, unlike the single-type overload below,
            // which returns null.
            if (source == null) return new List<TResult>();

            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<TSource, TResult>()
                      .ForAllMembers(opt => opt.Condition((src, dest, sourceMember, destMember) => (sourceMember != null)));
            });

            IMapper mp = config.CreateMapper();
            // AutoMapper maps the sequence element by element with the TSource to TResult map,
            // producing a new List<TResult> of the same length and order.
            return mp.Map<List<TResult>>(source);
        }

        public static List<TSource> MapToList<TSource>(this IEnumerable<TSource> source) where TSource : class
        {
            // Returns null rather than an empty list, so callers of this overload must check for
            // null.
            if (source == null) return null;

            var config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<TSource, TSource>()
                      .ForAllMembers(opt => opt.Condition((src, dest, sourceMember, destMember) => (sourceMember != null)));
            });

            IMapper mp = config.CreateMapper();
            // Each element is copied into a new TSource through the self-map, which gives a list
            // of copies rather than the original instances.
            return mp.Map<List<TSource>>(source);
        }
    }
}
